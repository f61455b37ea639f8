/*
 * Shows one week of timetable for the selected student. The week is kept as its Monday. Setting
 * that Monday updates the Monday-to-Friday label. RefreshCommand shifts the Monday by whole weeks
 * and reloads, and StartLoading/EndLoading keep loads from overlapping.
 */
using System;
using System.Threading.Tasks;
using dalrabex.Models;
using dalrabex.Services.Educandos.horario;
using dalrabex.Services.RequestProvider;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // The week's timetable; -1/+1 move a week back or on.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class ConsultarHorarioViewModel : BaseViewModel
    {
        public ObservableRangeCollection<Horario> Horario { get; }
        public Command LoadItemsCommand { get; }
        public Command<string> RefreshCommand { get; }

        public ConsultarHorarioViewModel()
        {
            Title = "Horário";
            Horario = new ObservableRangeCollection<Horario>();
            // Finds this week's Monday: Sunday (0) gives (0+6)%7 = 6 days back, Wednesday (3)
            // gives 9%7 = 2 days back.
            SelecetedDate = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            RefreshCommand = new Command<string>(async semanas =>
            {
                // The parameter is a week count such as "-1" or "1"; text that is not an integer
                // makes int.Parse throw.
                SelecetedDate = SelecetedDate.AddDays(7 * int.Parse(semanas));
                await ExecuteLoadItemsCommand();
            });
        }

        string semana;
        public string Semana
        {
            get => semana;
            set { semana = value; RaisePropertyChanged(() => Semana); }
        }

        // The Monday of the week shown.
        DateTime selecetedDate;
        public DateTime SelecetedDate
        {
            get => selecetedDate;
            set
            {
                selecetedDate = value;
                RaisePropertyChanged(() => SelecetedDate);
                // The label runs from Monday to Friday, four days later.
                Semana = $"{value:dd-MM-yyyy} a {value.AddDays(4):dd-MM-yyyy}";
            }
        }

        async Task ExecuteLoadItemsCommand()
        {
            if (!StartLoading())
                return;
            try
            {
                Horario.ReplaceRange(await DependencyService.Get<HorarioService>().GetHorarioAsync(Selected, SelecetedDate));
            }
            catch (HttpRequestExceptionEx ex)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
            finally
            {
                EndLoading();
            }
        }

        public void OnAppearing()
        {
            LoadItemsCommand.Execute(null);
        }
    }
}

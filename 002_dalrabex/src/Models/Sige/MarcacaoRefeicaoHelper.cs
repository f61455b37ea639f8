/*
 * A meal booking row whose display flags derive from Estado and from whether Data is before today.
 * Only Adicionados raises PropertyChanged. Every other property, computed ones included, changes
 * silently, so a bound view must be refreshed another way after they change.
 */
using System;
using System.ComponentModel;

namespace dalrabex.Models.Sige
{
    // One meal of a day in a canteen, as the meals lists show it.
    public class MarcacaoRefeicaoHelper : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public int Id { get; set; }
        public DateTime Data { get; set; }
        public ItemRefeicao Periodo { get; set; }
        public ItemRefeicao Produto { get; set; }
        public ItemRefeicao Refeitorio { get; set; }
        public decimal Preco { get; set; }
        public string Estado { get; set; }

        public string DataParaExibir => Data.ToString("dddd, dd MMM", new System.Globalization.CultureInfo("pt-PT"));
        public string RefeitotiosMostrar => Refeitorio?.Name;
        public string PrecoFormatado => Preco.ToString("N2");
        /// <summary>
        /// Compares dates only, so a meal later today is not expired, even once its time has
        /// passed. The check uses the device's local date.
        /// </summary>
        public bool IsExpired => Data.Date < DateTime.Today;
        public bool ShowComboTroca { get; set; }
        /// <summary>
        /// Past meals hide the booked, bookable and unavailable labels, but a consumed meal shows
        /// its label on any date. State texts must match exactly.
        /// </summary>
        public bool MostraLabelMarcada => !IsExpired && Estado == "Marcada";
        public bool MostraLabelConsumida => Estado == "Consumida";
        public bool MostraLabelMarcar => !IsExpired && Estado == "Disponivel";
        public bool MostraLabelIndisponivel => !IsExpired && Estado == "Indisponivel";
        public string EstadoMarcacao => Estado;

        int adicionados;
        public int Adicionados
        {
            get => adicionados;
            // Raises the event on every set, even when the value is unchanged.
            set { adicionados = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Adicionados))); }
        }
    }

    // A named choice of the meals: a period (lunch, dinner), a dish or a canteen.
    public class ItemRefeicao
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public static class cHabilitaSuspendeAutorizacao
    {
    }
}

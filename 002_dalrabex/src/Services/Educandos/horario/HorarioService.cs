/*
 * Reads a week's timetable for the card's student from the school server, with the SIGE token.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Services.RequestProvider;
using Xamarin.Forms;

namespace dalrabex.Services.Educandos.horario
{
    // A student's lessons of the week that starts on a given Monday.
    public class HorarioService
    {
        readonly IRequestProvider _requestProvider = DependencyService.Get<IRequestProvider>();

        /// <summary>
        /// The date is sent as yyyy-MM-dd, dropping its time. Nothing here moves it to a Monday, so
        /// the caller must pass one.
        /// </summary>
        public Task<List<Horario>> GetHorarioAsync(Card card, DateTime segunda) =>
            _requestProvider.GetAsync<List<Horario>>(UriHelper.CombineUri(card.URLSige, $"/magic/Horario/GetHorario?UtilizadorID={card.IDAlunoSige}&Inicio={segunda:yyyy-MM-dd}"), GlobalSetting.TOKEN_SIGE);
    }
}

/*
 * Reads the student's absences and posts a justification that covers several of them at once. The
 * justification carries the absences' ids, the reason and an optional file picked by the user. The
 * file is inlined as a Base64 string inside the JSON body, together with its name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.Services.RequestProvider;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace dalrabex.Services.Educandos.Faltas
{
    // A student's absences, and their justification with a reason and an attachment.
    public class FaltasService
    {
        readonly IRequestProvider _requestProvider = DependencyService.Get<IRequestProvider>();

        public Task<List<FaltaServer>> GetFaltasAsync(Card card) =>
            _requestProvider.GetAsync<List<FaltaServer>>(UriHelper.CombineUri(card.URLSige, $"/magic/Faltas/GetFaltas?UtilizadorID={card.IDAlunoSige}"), GlobalSetting.TOKEN_SIGE);

        public async Task<HostResponseSige<object>> JustificarAsync(Card card, IEnumerable<FaltaServer> faltas, string motivo, FileResult ficheiro)
        {
            string conteudo = null;
            // Without a file, both the file name and the content are sent as JSON nulls.
            if (ficheiro != null)
                using (var stream = await ficheiro.OpenReadAsync())
                using (var memory = new MemoryStream())
                {
                    await stream.CopyToAsync(memory);
                    // The whole file is buffered and then encoded, so the text sent is about four
                    // thirds of its size: a 3 MB file becomes about 4 MB.
                    conteudo = Convert.ToBase64String(memory.ToArray());
                }
            // Select is lazy, so the ids are enumerated only when the provider serializes this
            // object.
            var justificacao = new { UtilizadorID = card.IDAlunoSige, Faltas = faltas.Select(f => f.Id), Motivo = motivo, NomeFicheiro = ficheiro?.FileName, Ficheiro = conteudo };
            return await _requestProvider.PostAsync<HostResponseSige<object>>(UriHelper.CombineUri(card.URLSige, "/magic/Faltas/Justificar"), justificacao, GlobalSetting.TOKEN_SIGE);
        }
    }
}

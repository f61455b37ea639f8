/*
 * Builds a subject's assessment by term from data the grades page cached. AvaliacaoID names a
 * cached list of AvaliacaoServer items, one per term. Each term becomes a group whose header
 * depends on Semestres, and Linhas turns the term into lines: its domains, then the grade and the
 * descriptive synthesis when they are present.
 */
using System.Collections.Generic;
using System.Linq;
using dalrabex.Enums;
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.ViewModels.Base;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // A subject's assessment by term: its domains, grade and synthesis, from what the grades page cached.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    [QueryProperty(nameof(Semestres), nameof(Semestres))]
    [QueryProperty(nameof(AvaliacaoID), nameof(AvaliacaoID))]
    public class AvaliacaoDetailsViewModel : BaseViewModel
    {
        public ObservableRangeCollection<GroupedItemModel<AvaliacaoDetails>> AvaliacaoDetails { get; }

        public AvaliacaoDetailsViewModel()
        {
            Title = "Avaliação";
            AvaliacaoDetails = new ObservableRangeCollection<GroupedItemModel<AvaliacaoDetails>>();
        }

        string disciplina;
        public string Disciplina
        {
            get => disciplina;
            set { disciplina = value; RaisePropertyChanged(() => Disciplina); }
        }

        // A year of two terms is in semesters, as the grade table shows it; set before AvaliacaoID.
        public bool Semestres { get; set; }

        public string AvaliacaoID
        {
            set
            {
                // The items are sorted by Periodo, so the groups run from the first term to the
                // last.
                var avaliacoes = CacheStoreSintesesDisciplina.GetItemAsync(value).Result.Items.OrderBy(a => a.Periodo).ToList();
                // The subject name is taken from the first term; it stays null when the list is
                // empty.
                Disciplina = avaliacoes.FirstOrDefault()?.Disciplina;
                // The header joins the term number with its kind, e.g. Periodo 2 gives "2º
                // Semestre" when Semestres is true and "2º Período" when it is false.
                AvaliacaoDetails.ReplaceRange(avaliacoes.Select(a => new GroupedItemModel<AvaliacaoDetails>($"{a.Periodo}º {(Semestres ? "Semestre" : "Período")}", Linhas(a))));
            }
        }

        /// <summary>
        /// Yields one Dominio line per parameter, then a Nota line if Nota or NotaDescricao is not
        /// blank, then a Sintese line if the synthesis is not blank. The Nota line joins only the
        /// non-blank parts with a space, e.g. "4" and "Bom" give "4 Bom", and a blank Nota with
        /// "Bom" gives "Bom".
        /// </summary>
        static IEnumerable<AvaliacaoDetails> Linhas(AvaliacaoServer avaliacao)
        {
            foreach (var parametro in avaliacao.Parametros)
                yield return new AvaliacaoDetails { Tipo = CategoriasDetalhesAvaliacao.Dominio, Descricao = parametro.Descricao, Nota = parametro.Nota };
            if (!string.IsNullOrWhiteSpace(avaliacao.Nota) || !string.IsNullOrWhiteSpace(avaliacao.NotaDescricao))
                yield return new AvaliacaoDetails { Tipo = CategoriasDetalhesAvaliacao.Nota, Descricao = "Nota", Nota = string.Join(" ", new[] { avaliacao.Nota, avaliacao.NotaDescricao }.Where(n => !string.IsNullOrWhiteSpace(n))) };
            if (!string.IsNullOrWhiteSpace(avaliacao.Sintese))
                yield return new AvaliacaoDetails { Tipo = CategoriasDetalhesAvaliacao.Sintese, Descricao = "Síntese descritiva", Nota = avaliacao.Sintese };
        }

        /// <summary>
        /// Nothing to load here; the data arrives when AvaliacaoID is set.
        /// </summary>
        public void OnAppearing()
        {
        }
    }
}

/*
 * Declares the asynchronous calls to the SIGE API used on the teacher side. GetAuth and both
 * GetInfoDocente variants take a raw url, login and password, while every other call takes the
 * user's Card as its first argument. Most results come wrapped in HostResponse, usually generic
 * over the payload. The two download calls return raw byte arrays, and the planning call returns a
 * bare list.
 */
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.Models.Professor;

namespace dalrabex.Services.Sige.Professor;

/// <summary>
/// Interface para comunicação com a API do SIGE.
/// </summary>
public interface IProfessorService
{
    Task<InovarAuth> GetAuth(string url, string login, string password);

    Task<HostResponse<InfoDocente>> GetInfoDocenteAsync(string url, string login, string password);
    /// <summary>
    /// This has the same parameters and result type as GetInfoDocenteAsync, and only its name marks
    /// it for credential checking.
    /// </summary>
    Task<HostResponse<InfoDocente>> GetInfoDocenteAsync_CheckCredencial(string url, string login, string password);

    Task<HostResponse<List<TurmasProf>>> GetTurmasAsync(Card user);

    Task<HostResponse<List<AlunosTurma>>> GetAlunosTurmaAsync(Card user, int idTurma, int idApp);

    Task<HostResponse<List<ComportamentosAluno>>> GetComportamentosAlunoAsync(Card user, int idApp, int idTurma, int idMatricula);
    Task<HostResponse<List<DisciplinasProf>>> GetDisciplinasProfAsync(Card user, int idTurma, int idApp, bool apenasDoProf, bool todosTurnos);
    Task<HostResponse<List<DisciplinasProf>>> GetDisciplinasAlunoEProfAsync(Card user, int idTurma, int idApp, int idMatricula);
    Task<HostResponse<ComportamentosAddEdit>> GetComportamentosAddEditAsync(Card user, int idApp, int idTurma, bool isNewRegisto, int comportamentoID);
    Task<HostResponse> DeleteComportamento(Card user, int comportamentoID);
    Task<HostResponse<ComportamentosAluno>> SaveComportamento(Card user, ComportamentosAluno comportamento);

    Task<HostResponse<List<Momento>>> GetPeriodosAsync(Card user, int idTurma, int idApp);

    Task<HostResponse<List<MessagesProf>>> GetMensagensProfAsync(Card user);

    Task<HostResponse<List<FaltasProf>>> GetFaltasProfAsync(Card user);
    Task<HostResponse<List<TiposFalta>>> GetTipoFaltasProfAsync(Card user);
    /// <summary>
    /// The attachment is nullable, so a request can be sent without an AnexoProf.
    /// </summary>
    Task<HostResponse> ComunicarPedidoFaltasProfAsync(Card user, ComunicarFalta comunicarFalta, AnexoProf? anexo);
    Task<HostResponse<List<dalrabex.Models.Professor.FaltasParaJustificar>>> GetFaltasParaJustificarProfAsync(Card user);
    /// <summary>
    /// This returns raw bytes instead of a HostResponse and takes the year as an int and the month
    /// as a string.
    /// </summary>
    Task<byte[]> DownloadVencimento(Card user, int ano, string mes);
    Task<HostResponse> JustificarFaltasProfAsync(Card user, JustifyFaults j, AnexoProf? anexo);
    Task<HostResponse<List<PropostasAvaliacoesAlunos>>> GetAlunosNotasAsync(Card user, int idApp, int idTurma, int idDisciplina, int idMomento, bool isSemestres);
    Task<HostResponse<PropostasAvaliacoesAlunosMomento>> SaveProposta(Card user, PropostasAvaliacoesAlunosMomento proposta);

    /// <summary>
    /// The types let these calls chain: a HorarioInovar from this list yields a SumarioInovar,
    /// which the summary, absence and planning calls below take as input.
    /// </summary>
    Task<HostResponse<List<HorarioInovar>>> GetHorarioProfAsync(Card user, DateTime data);

    Task<HostResponse<SumarioInovar>> GetSumarioProfAsync(Card user, HorarioInovar ev);
    Task<HostResponse<List<FaltaAlunoInovar>>> GetFaltasHorarioProfAsync(Card user, SumarioInovar ev);
    Task<HostResponse<List<TipoFaltaInovar>>> GetTipoFaltasHorarioProfAsync(Card user, SumarioInovar ev);

    Task<HostResponse<LastSumarioInovar>> GetLastSummaryProfAsync(Card user, SumarioInovar ev);
    /// <summary>
    /// Unlike its neighbours, this returns the list directly, with no HostResponse wrapper.
    /// </summary>
    Task<List<SumariosPlaningInovar_V2>> GetPanificacaoSumario_V2Async(Card user, SumarioInovar ev);
    Task<HostResponse<SumarioInovar>> SaveSumarioComPlanificacaoAsync(Card user, SumarioPanificacaoTuple ev);
    Task<HostResponse<List<FaltaAlunoInovar>>> FaltasSaveAsync(Card user, SumarioComFaltas ev);

    Task<HostResponse<List<int>>> GetMenusFaltasProf(Card user);
    /// <summary>
    /// The int years returned here match the year parameter of GetVencimentosProfByAnoAsync and
    /// DownloadVencimento.
    /// </summary>
    Task<HostResponse<List<int>>> GetAnosVencimentoProf(Card user);
    Task<HostResponse<List<Vencimentos>>> GetVencimentosProfByAnoAsync(Card user, int ano);
    /// <summary>
    /// This takes an int process number and returns raw bytes outside HostResponse.
    /// </summary>
    Task<byte[]> GetAlunoFotoProfAsync(Card user, int processo);
}

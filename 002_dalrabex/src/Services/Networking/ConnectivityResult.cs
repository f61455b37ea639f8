using System.Threading.Channels;

namespace dalrabex.Services.Networking;

/// <summary>
/// Resultado da verificação de conectividade com o endpoint do SIGE.
/// </summary>
public enum ConnectivityResult
{
    /// <summary>Ligação bem-sucedida ao endpoint.</summary>
    Success,
    /// <summary>URI inválida.</summary>
    InvalidUri,
    /// <summary>Falha de resolução DNS.</summary>
    DnsResolutionFailed,
    /// <summary>Porta TCP inacessível.</summary>
    TcpPortUnavailable,
    /// <summary>Falha no handshake TLS.</summary>
    TlsHandshakeFailed,
    /// <summary>Servidor HTTP inacessível.</summary>
    HttpUnreachable,
    /// <summary>Erro do servidor.</summary>
    ServerError
}

/*
 * Shared Portuguese user-facing texts: a request-success message, the alert title, the
 * close-button label and an invalid-QR message.
 */
namespace dalrabex
{
    public static class Strings
    {
        public static string StrPedidoSucesso = "Pedido efetuado com sucesso";
        public static string StrAlerta = "Alerta";
        public static string StrClose = "Fechar";
        public static string StrQrCodeInvalido = "Código QR inválido";
    }
}

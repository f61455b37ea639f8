/*
 * An HttpRequestException that also carries an HTTP status code, so callers can tell failures
 * apart by code.
 */
using System;
using System.Net;
using System.Net.Http;

namespace dalrabex.Services.RequestProvider
{
    public class HttpRequestExceptionEx : HttpRequestException
    {
        public HttpStatusCode HttpCode { get; }

        public HttpRequestExceptionEx(HttpStatusCode code, string message, Exception inner = null) : base(message, inner)
        {
            HttpCode = code;
        }
    }
}

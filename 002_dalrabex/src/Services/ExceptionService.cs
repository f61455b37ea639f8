/*
 * Reports a handled exception to App Center Crashes, attaching the caller's tag as a Tag property.
 */
using System;
using System.Collections.Generic;
using Microsoft.AppCenter.Crashes;

namespace dalrabex.Services
{
    public static class ExceptionService
    {
        public static void TrackException(Exception exception, string tag)
        {
            Crashes.TrackError(exception, new Dictionary<string, string> { { "Tag", tag } });
        }
    }
}

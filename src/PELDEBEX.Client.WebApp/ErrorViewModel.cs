/*
 * Serializable container for a single error message string.
 */
using System;

namespace PELDEBEX.Client.WebApp
{
    [Serializable]
    public class ErrorViewModel
    {
        public string ErrorMessage { get; set; }
    }
}

using System;

namespace Beldezo.Net.Client
{
    public class ErrorResponse
    {
        public string? message { get; set; }
    }

    [Serializable]
    public class BeldezoClientException : Exception
    {
        public BeldezoClientException()
        {
        }

        /// <summary>
        /// The message is always prefixed with "Beldezo threw error: ".
        /// </summary>
        public BeldezoClientException(string? message) : base($"Beldezo threw error: {message}")
        {
        }
    }
}

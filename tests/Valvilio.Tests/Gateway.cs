using System;
using System.Net;
using System.Threading;
using System.Web.Services.Protocols;
using Xunit;

namespace Valvilio.Tests
{
    /// <summary>The payment services stand-in (scripts/test.sh starts it) and the payment service proxies pointed at it.</summary>
    static class Gateway
    {
        public static readonly string Url = Environment.GetEnvironmentVariable("VALVILIO_GATEWAY") ?? "http://127.0.0.1:8099/";
        static long lastNumber = DateTime.UtcNow.Ticks;

        /// <summary>The proxy, addressed to the stand-in at VALVILIO_GATEWAY (the example sets its appSettings key instead;
        /// this AppDomain reads the test App.config, which has no such keys).</summary>
        public static T Client<T>() where T : SoapHttpClientProtocol, new()
        {
            return new T { Url = Url + typeof(T).Name };
        }

        /// <summary>A card or account number that no one has used yet.</summary>
        public static string Number()
        {
            return Interlocked.Increment(ref lastNumber).ToString();
        }

        /// <summary>Has the stand-in approve payments from this card or account number; returns it.</summary>
        public static string Approve(string number)
        {
            using (var client = new WebClient())
                client.UploadString(Url + "control/approve", number);
            return number;
        }
    }

    /// <summary>The payment tests run apart from the other tests: on Mono, a first read of a configuration
    /// section in parallel with another (the SOAP client's with Site's connection string) can lose one.</summary>
    [CollectionDefinition("Payment services", DisableParallelization = true)]
    public class PaymentServicesCollection
    {
    }
}

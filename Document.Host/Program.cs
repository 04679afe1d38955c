/*
 * Hosts the two WCF services in one console process, each at a base address read from appSettings.
 * Main opens the operations host first, then the file host, prints both base addresses and sleeps
 * forever. Thread.Sleep never returns, so the using blocks close the hosts only when a later step
 * throws.
 */
using System;
using System.Configuration;
using System.ServiceModel;
using System.Threading;
using Document.FileOperations.Interface;
using Document.Operations;
using Document.Operations.Interface;

namespace Document.Host
{
    /* Servisi ServiceHost ile çalıştırır: DocumentOperations ve akışlı DocumentFileOperations, her biri kendi adresinde. */
    public class Program
    {
        public static void Main(string[] args)
        {
            using (ServiceHost operationsHost = StartOperations())
            using (ServiceHost fileOperationsHost = StartFileOperations())
            {
                Console.WriteLine("DocumentOperations: " + operationsHost.BaseAddresses[0]);
                Console.WriteLine("DocumentFileOperations: " + fileOperationsHost.BaseAddresses[0]);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public static ServiceHost StartOperations()
        {
            // ConfigurationManager.AppSettings returns null for a missing key, and new Uri then
            // throws before any host opens.
            ServiceHost host = new ServiceHost(typeof(DocumentOperations), new Uri(ConfigurationManager.AppSettings["DocumentOperationsAddress"]));
            BasicHttpBinding binding = new BasicHttpBinding();
            // Buffered binding whose size and reader quotas are raised to int.MaxValue so that
            // large requests and responses are accepted.
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            // An empty relative address means the endpoint listens at the base address itself.
            host.AddServiceEndpoint(typeof(IDocumentOperations), binding, "");
            host.Open();
            return host;
        }

        public static ServiceHost StartFileOperations()
        {
            ServiceHost host = new ServiceHost(typeof(DocumentFileOperations), new Uri(ConfigurationManager.AppSettings["DocumentFileOperationsAddress"]));
            BasicHttpBinding binding = new BasicHttpBinding();
            // Streamed mode lets the Stream body of UploadFile and the download replies be read as
            // it arrives instead of being buffered whole.
            binding.TransferMode = TransferMode.Streamed;
            binding.MaxReceivedMessageSize = long.MaxValue;
            // Each send or receive may take up to ten minutes, which bounds the time for one
            // streamed transfer.
            binding.SendTimeout = TimeSpan.FromMinutes(10);
            binding.ReceiveTimeout = TimeSpan.FromMinutes(10);
            host.AddServiceEndpoint(typeof(IDocumentFileOperations), binding, "");
            host.Open();
            return host;
        }
    }
}

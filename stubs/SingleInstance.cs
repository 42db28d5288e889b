// Stand-in for the public SingleInstance<TApplication> sample class (Microsoft.Shell), which no
// package source serves. A named mutex decides the first instance; a later launch sends its
// arguments to the first one over a named pipe and gets false, and the first instance hands them
// to ISingleInstanceApp.SignalExternalCommandLineArgs on its dispatcher.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Windows;

namespace Microsoft.Shell
{
    public interface ISingleInstanceApp
    {
        bool SignalExternalCommandLineArgs(IList<string> args);
    }

    public static class SingleInstance<TApplication>
        where TApplication : Application, ISingleInstanceApp
    {
        private static Mutex singleInstanceMutex;

        public static bool InitializeAsFirstInstance(string uniqueName)
        {
            string name = uniqueName + Environment.UserName;
            bool firstInstance;
            singleInstanceMutex = new Mutex(true, name, out firstInstance);

            if (firstInstance)
            {
                var listener = new Thread(() => Listen(name));
                listener.IsBackground = true;
                listener.Start();
            }
            else
            {
                SendArgsToFirstInstance(name);
            }

            return firstInstance;
        }

        public static void Cleanup()
        {
            if (singleInstanceMutex != null)
            {
                singleInstanceMutex.ReleaseMutex();
                singleInstanceMutex.Close();
                singleInstanceMutex = null;
            }
        }

        private static void Listen(string pipeName)
        {
            while (true)
            {
                try
                {
                    // Arguments arrive one per line over a named pipe, where the sample uses a
                    // remoting channel; an argument holding a line break arrives split.
                    using (var server = new NamedPipeServerStream(pipeName, PipeDirection.In))
                    {
                        server.WaitForConnection();
                        var args = new List<string>();
                        using (var reader = new StreamReader(server))
                        {
                            string line;
                            while ((line = reader.ReadLine()) != null) args.Add(line);
                        }

                        var application = Application.Current as TApplication;
                        if (application != null)
                            application.Dispatcher.BeginInvoke(new Action(() => application.SignalExternalCommandLineArgs(args)));
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        private static void SendArgsToFirstInstance(string pipeName)
        {
            try
            {
                using (var client = new NamedPipeClientStream(".", pipeName, PipeDirection.Out))
                {
                    client.Connect(3000);
                    using (var writer = new StreamWriter(client))
                    {
                        foreach (string arg in Environment.GetCommandLineArgs()) writer.WriteLine(arg);
                    }
                }
            }
            catch (Exception)
            {
                // The first instance keeps running either way; this launch only exits.
            }
        }
    }
}

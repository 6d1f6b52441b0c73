// STAND-IN: a plain stand-in for a VMware ESX server, for AxNmVirtualLib.NMVMware to talk to.
// Usage: EsxServer.exe <port> <data file>. It listens on 127.0.0.1:<port> and, for every
// request, reads the data file anew: the line "logon <username> <password>" is the logon it
// accepts; its "host ..." and "vm ..." lines are what it answers (see esxserver.txt).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace EsxServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            TcpListener objListener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            objListener.Start();
            Console.WriteLine("ESX server stand-in on 127.0.0.1:{0}, answering from {1}", args[0], args[1]);

            while (true)
            {
                using (TcpClient objClient = objListener.AcceptTcpClient())
                {
                    try
                    {
                        Answer(objClient.GetStream(), args[1]);
                    }
                    catch (IOException objException)
                    {
                        Console.WriteLine(objException.Message);
                    }
                }
            }
        }

        private static void Answer(NetworkStream objStream, string strDataFile)
        {
            StreamReader objReader = new StreamReader(objStream);
            string strLogon = string.Format("logon {0} {1}", objReader.ReadLine(), objReader.ReadLine());
            string[] astrLines = File.ReadAllLines(strDataFile);

            StreamWriter objWriter = new StreamWriter(objStream);
            if (Array.IndexOf(astrLines, strLogon) < 0)
            {
                objWriter.WriteLine("REFUSED");
            }
            else
            {
                objWriter.WriteLine("OK");
                foreach (string strLine in astrLines)
                {
                    if (strLine.StartsWith("host ") || strLine.StartsWith("vm "))
                    {
                        objWriter.WriteLine(strLine);
                    }
                }
            }
            objWriter.Flush();
        }
    }
}

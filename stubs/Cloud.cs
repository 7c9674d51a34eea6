// Stand-in for the outside listener host (MyInterface, P2P, cloud), which cannot be had here.
// It opens the TCP listeners and counts the clients connected to each; it speaks no chat
// protocol and does no token check or TLS. Only the members that src/ calls are written.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using P2P;

namespace MyInterface
{
    public class MyInterface
    {
        public string[] Parameter { get; set; }
    }
}

namespace P2P
{
    public enum portType
    {
        Json,
        Web,
        Http
    }

    public class ServerPort
    {
        public int Port { get; set; }
        public portType PortType { get; set; }
        public bool Istoken { get; set; }
        public X509Certificate2 Certificate { get; set; }
    }

    public interface ITcpBasehelper
    {
        int Port { get; }
        int getNum();
    }
}

namespace cloud
{
    /// <summary>What the status file holds: the live counts and the listener labels.</summary>
    public class b<T1, T2>
    {
        public T1 p2psevlist;
        public T2 msg;

        public b(T1 p2psevlist, T2 msg)
        {
            this.p2psevlist = p2psevlist;
            this.msg = msg;
        }
    }

    public class TCPcloud
    {
        private IPAddress address;

        public List<ITcpBasehelper> p2psevlist = new List<ITcpBasehelper>();

        /// <summary>Takes the address from the start string "|||ip|port|web||" split on '|'.</summary>
        public bool Run(MyInterface.MyInterface myInterface)
        {
            address = IPAddress.Parse(myInterface.Parameter[3]);
            return true;
        }

        /// <summary>Opens a listener for each port of the list not yet open; a port that cannot be bound is skipped.</summary>
        public void AddProt(List<ServerPort> ports)
        {
            foreach (ServerPort sp in ports)
            {
                if (p2psevlist.Any(h => h.Port == sp.Port))
                {
                    continue;
                }
                var listener = new TcpListener(address, sp.Port);
                try
                {
                    listener.Start();
                }
                catch (SocketException)
                {
                    continue;
                }
                p2psevlist.Add(new Listener(listener, sp.Port));
            }
        }

        private class Listener : ITcpBasehelper
        {
            private int connected;

            public Listener(TcpListener listener, int port)
            {
                Port = port;
                new Thread(() => Accept(listener)) { IsBackground = true }.Start();
            }

            public int Port { get; }

            public int getNum()
            {
                return connected;
            }

            private void Accept(TcpListener listener)
            {
                while (true)
                {
                    Socket client = listener.AcceptSocket();
                    Interlocked.Increment(ref connected);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }

            // Reads until the client closes, then counts it out.
            private void Serve(Socket client)
            {
                var buffer = new byte[4096];
                try
                {
                    while (client.Receive(buffer) > 0)
                    {
                    }
                }
                catch (SocketException)
                {
                }
                client.Close();
                Interlocked.Decrement(ref connected);
            }
        }
    }
}

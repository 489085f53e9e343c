// Stand-in for Unity's legacy networking (Network, NetworkPlayer, NetworkPeerType, HostData) over
// TCP on 127.0.0.1, and for the UNet names the game uses (NetworkBehaviour, NetworkClient and the
// SyncVar, Command and ClientCallback attributes, which sync nothing). A server's guid is its
// address "127.0.0.1:port". The messages reach every active MonoBehaviour on the main loop.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace UnityEngine
{
    public enum NetworkPeerType { Disconnected, Server, Client, Connecting }

    public struct NetworkPlayer
    {
        public string ipAddress, externalIP, guid;
        public int port, externalPort;
    }

    public class HostData
    {
        public string guid;
    }

    public static class Network
    {
        static TcpListener listener;
        static TcpClient server;
        static readonly List<TcpClient> clients = new List<TcpClient>();
        static int port, session;

        public static NetworkPeerType peerType { get; private set; }
        public static int maxConnections { get; private set; }
        /// <summary>
        /// This password is never checked here, whereas a Unity server refuses clients that give a
        /// wrong password.
        /// </summary>
        public static string incomingPassword = "";

        public static NetworkPlayer player
        {
            get { return new NetworkPlayer { ipAddress = "127.0.0.1", externalIP = "127.0.0.1", port = port, externalPort = port, guid = "127.0.0.1:" + port }; }
        }

        public static NetworkPlayer[] connections
        {
            get { return new NetworkPlayer[server != null ? 1 : clients.Count]; }
        }

        /// <summary>
        /// This is fixed at false, whereas Unity's legacy Network checks whether the machine has a
        /// public IP address.
        /// </summary>
        public static bool HavePublicAddress() { return false; }

        /// <summary>Listens on 127.0.0.1 (port 0 takes a free one) for up to the given number of
        /// players; OnServerInitialized follows, then OnPlayerConnected for each join.</summary>
        public static void InitializeServer(int connections, int listenPort, bool useNat)
        {
            listener = new TcpListener(IPAddress.Loopback, listenPort);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            maxConnections = connections;
            peerType = NetworkPeerType.Server;
            int mine = session;
            var accepting = listener;
            // Messages here are sent with no argument, and Engine finds only parameterless
            // methods, so a handler written as in Unity, such as OnPlayerConnected(NetworkPlayer)
            // or OnFailedToConnect(NetworkConnectionError), is never called.
            Post(mine, () => Engine.Broadcast("OnServerInitialized"));
            Background(() =>
            {
                while (true)
                {
                    var client = accepting.AcceptTcpClient();
                    Post(mine, () =>
                    {
                        if (clients.Count >= maxConnections) { client.Close(); return; }
                        clients.Add(client);
                        Engine.Broadcast("OnPlayerConnected");
                    });
                    Background(() =>
                    {
                        WaitForClose(client);
                        Post(mine, () => clients.Remove(client));
                    });
                }
            });
        }

        /// <summary>Connects to a server's guid; OnConnectedToServer or OnFailedToConnect follows,
        /// and OnDisconnectedFromServer when the server goes.</summary>
        public static void Connect(string guid)
        {
            var parts = guid.Split(':');
            peerType = NetworkPeerType.Connecting;
            int mine = session;
            Background(() =>
            {
                var client = new TcpClient();
                try { client.Connect(parts[0], int.Parse(parts[1])); }
                catch (Exception)
                {
                    Post(mine, () => { peerType = NetworkPeerType.Disconnected; Engine.Broadcast("OnFailedToConnect"); });
                    return;
                }
                Post(mine, () => { server = client; peerType = NetworkPeerType.Client; Engine.Broadcast("OnConnectedToServer"); });
                WaitForClose(client);
                Post(mine, () => { Disconnect(); Engine.Broadcast("OnDisconnectedFromServer"); });
            });
        }

        /// <summary>Closes every connection; no message follows.</summary>
        public static void Disconnect()
        {
            session++;
            if (listener != null) listener.Stop();
            if (server != null) server.Close();
            foreach (var c in clients) c.Close();
            clients.Clear();
            listener = null;
            server = null;
            port = 0;
            peerType = NetworkPeerType.Disconnected;
        }

        static void Post(int mine, Action action)
        {
            Engine.Post(() => { if (mine == session) action(); });
        }

        static void Background(Action work)
        {
            new Thread(() => { try { work(); } catch (Exception) { } }) { IsBackground = true }.Start();
        }

        static void WaitForClose(TcpClient client)
        {
            try
            {
                var buffer = new byte[256];
                while (client.GetStream().Read(buffer, 0, buffer.Length) > 0) { }
            }
            catch (Exception) { }
        }
    }
}

namespace UnityEngine.Networking
{
    public class NetworkBehaviour : MonoBehaviour
    {
        /// <summary>
        /// This is always true here, while in Unity it is true only on the local player's object.
        /// </summary>
        public bool isLocalPlayer { get { return true; } }
    }

    public static class NetworkClient
    {
        public static bool active { get { return Network.peerType != NetworkPeerType.Disconnected; } }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SyncVarAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method)] public class CommandAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method)] public class ClientCallbackAttribute : Attribute { }
}

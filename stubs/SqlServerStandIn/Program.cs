// SQL Server stand-in, not SQL Server: a small TDS server that lets the library's jobs run on a
// machine without SQL Server. It answers PRELOGIN without encryption, checks SQL logins against
// the accounts on its command line, accepts integrated-security (Kerberos) logins without
// checking their token, and writes each login and batch text to its output and a log file,
// answering DONE. It runs no SQL.
// Usage: mono SqlServerStandIn.exe PORT LOGFILE [USER=PASSWORD ...]
namespace SqlServerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    public static class Program
    {
        static readonly Dictionary<string, string> accounts = new Dictionary<string, string>();
        static readonly object logLock = new object();
        static string logPath;

        public static void Main(string[] args)
        {
            logPath = args[1];
            for (int i = 2; i < args.Length; i++)
            {
                int equals = args[i].IndexOf('=');
                accounts[args[i].Substring(0, equals)] = args[i].Substring(equals + 1);
            }
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    int type;
                    byte[] message;
                    while ((message = ReadMessage(stream, out type)) != null)
                    {
                        // Only PRELOGIN, LOGIN7 and SQL batch messages get an answer. An RPC
                        // request or an attention signal is read and dropped without a reply,
                        // unlike SQL Server, which runs the call or acknowledges the attention.
                        if (type == 0x12)
                            Send(stream, Prelogin);
                        else if (type == 0x10 && !Login(stream, message))
                            return;
                        else if (type == 0x01)
                        {
                            // ALL_HEADERS comes first; its first 4 bytes are its total length.
                            int headers = BitConverter.ToInt32(message, 0);
                            Log("BATCH " + Encoding.Unicode.GetString(message, headers, message.Length - headers));
                            Send(stream, w => Done(w, 0));
                        }
                    }
                }
                catch (IOException) { }
            }
        }

        static bool Login(Stream stream, byte[] login)
        {
            if ((login[25] & 0x80) != 0)
            {
                Log("LOGIN integrated");
                // The login reply holds only LOGINACK and DONE, with none of the ENVCHANGE tokens
                // for database, language or packet size that SQL Server sends after a login.
                Send(stream, w => { LoginAck(w); Done(w, 0); });
                return true;
            }
            string user = Field(login, 40);
            int offset = BitConverter.ToUInt16(login, 44);
            byte[] password = new byte[BitConverter.ToUInt16(login, 46) * 2];
            for (int i = 0; i < password.Length; i++)
            {
                int b = login[offset + i] ^ 0xA5;
                password[i] = (byte)((b << 4) | (b >> 4));
            }
            string expected;
            if (accounts.TryGetValue(user, out expected) && expected == Encoding.Unicode.GetString(password))
            {
                Log("LOGIN user " + user);
                Send(stream, w => { LoginAck(w); Done(w, 0); });
                return true;
            }
            Log("LOGIN FAILED user " + user);
            Send(stream, w => { Error(w, 18456, 14, "Login failed for user '" + user + "'."); Done(w, 0x02); });
            return false;
        }

        static string Field(byte[] login, int at)
        {
            return Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, at), BitConverter.ToUInt16(login, at + 2) * 2);
        }

        static byte[] ReadMessage(Stream stream, out int type)
        {
            var message = new MemoryStream();
            var header = new byte[8];
            do
            {
                if (!ReadFully(stream, header))
                {
                    type = 0;
                    return null;
                }
                type = header[0];
                var body = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadFully(stream, body))
                    return null;
                message.Write(body, 0, body.Length);
            }
            while ((header[1] & 0x01) == 0);
            return message.ToArray();
        }

        static bool ReadFully(Stream stream, byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
                if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0)
                    return false;
            return true;
        }

        static void Send(Stream stream, Action<BinaryWriter> tokens)
        {
            var body = new MemoryStream();
            var writer = new BinaryWriter(body, Encoding.Unicode);
            tokens(writer);
            writer.Flush();
            int length = (int)body.Length + 8;
            stream.Write(new byte[] { 0x04, 0x01, (byte)(length >> 8), (byte)length, 0, 0, 1, 0 }, 0, 8);
            stream.Write(body.ToArray(), 0, (int)body.Length);
        }

        static void Prelogin(BinaryWriter w)
        {
            // VERSION (6 bytes at offset 11), ENCRYPTION (1 byte at 17: 0x02, not supported), end.
            w.Write(new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 0x02 });
        }

        static void LoginAck(BinaryWriter w)
        {
            const string program = "SqlServerStandIn";
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + 1 + program.Length * 2 + 4));
            // The TDS and server versions reported here are fixed, whatever the client asked for,
            // unlike SQL Server, which reports the version it agreed with the client.
            w.Write(new byte[] { 0x01, 0x74, 0x00, 0x00, 0x04, (byte)program.Length });
            w.Write(program.ToCharArray());
            w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        }

        static void Error(BinaryWriter w, int number, byte severity, string text)
        {
            w.Write((byte)0xAA);
            w.Write((ushort)(4 + 1 + 1 + 2 + text.Length * 2 + 1 + 1 + 4));
            w.Write(number);
            w.Write((byte)1);
            w.Write(severity);
            w.Write((ushort)text.Length);
            w.Write(text.ToCharArray());
            w.Write((byte)0);
            w.Write((byte)0);
            w.Write(0);
        }

        static void Done(BinaryWriter w, ushort status)
        {
            w.Write((byte)0xFD);
            w.Write(status);
            w.Write((ushort)0);
            w.Write(0L);
        }

        static void Log(string line)
        {
            lock (logLock)
            {
                Console.WriteLine(line);
                File.AppendAllText(logPath, line + Environment.NewLine);
            }
        }
    }
}

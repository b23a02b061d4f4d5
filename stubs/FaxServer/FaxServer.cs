// Stand-in for the fax server that the web print client (evnoDor) posts to, an outside server
// that can't be had. Written from the client's calls only:
//   POST <urlMsgPost>?xuser=..&xpass=..     checks the user and the password (encrypted by the
//                                           client, read with Secure.FXCDecrypt), stores the body
//   POST <urlWinMsgPost>?xuser=..           the same without the password check: there is no
//                                           Windows authentication here
//   GET  /printdriver/<page>?id=n&..        a page that reports stored job n inside the element
//   GET  /printdriverwin/<page>?id=n&..     labeling_lblResult
// The two POST paths are read from the client's evnoDor.exe.config.
// Usage: mono FaxServer.exe <port> <users-file> [store-folder]   (listens on 127.0.0.1)
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using WebClient.Security;

namespace FaxServer
{
    internal static class Program
    {
        private const string Page = "result.aspx";
        private static readonly List<string[]> Jobs = new List<string[]>();

        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: FaxServer.exe <port> <users-file> [store-folder]");
                return 2;
            }
            Dictionary<string, string> users = File.ReadAllLines(args[1])
                .Select(line => line.Trim())
                .Where(line => line.Length > 0 && !line.StartsWith("#"))
                .Select(line => line.Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries))
                .ToDictionary(pair => pair[0], pair => pair[1].Trim());
            string store = Path.GetFullPath(args.Length > 2 ? args[2] : "faxjobs");
            KeyValueConfigurationCollection settings = ConfigurationManager.OpenExeConfiguration(typeof(Secure).Assembly.Location).AppSettings.Settings;
            string post = settings["urlMsgPost"].Value;
            string winPost = settings["urlWinMsgPost"].Value;

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("fax server stand-in on http://127.0.0.1:{0}/, storing in {1}", args[0], store);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                HttpListenerRequest request = context.Request;
                string path = request.Url.AbsolutePath;
                try
                {
                    if (request.HttpMethod == "POST" && (path == post || path == winPost))
                    {
                        Store(context, users, store, path == post);
                    }
                    else if (request.HttpMethod == "GET" && (path.StartsWith("/printdriver/") || path.StartsWith("/printdriverwin/")))
                    {
                        Report(context);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        /// <summary>
        /// The client does not escape xpass, whose Base64 holds '+', so the raw query is split
        /// here without turning '+' into a space.
        /// </summary>
        private static Dictionary<string, string> RawQuery(string rawUrl)
        {
            int start = rawUrl.IndexOf('?');
            return rawUrl.Substring(start + 1).Split('&')
                .Select(part => part.Split(new[] { '=' }, 2))
                .GroupBy(pair => pair[0])
                .ToDictionary(group => group.Key, group => Uri.UnescapeDataString(group.First().Length > 1 ? group.First()[1] : string.Empty));
        }

        private static bool LoginValid(Dictionary<string, string> users, string user, string cipher)
        {
            string password;
            if (user == null || cipher == null || !users.TryGetValue(user, out password))
            {
                return false;
            }
            try
            {
                return Secure.FXCDecrypt(cipher, user) == password;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static void Store(HttpListenerContext context, Dictionary<string, string> users, string store, bool checkPassword)
        {
            Dictionary<string, string> query = RawQuery(context.Request.RawUrl);
            string user, cipher;
            query.TryGetValue("xuser", out user);
            query.TryGetValue("xpass", out cipher);
            if (checkPassword && !LoginValid(users, user, cipher))
            {
                Console.WriteLine("login refused for user {0}", user);
                context.Response.StatusCode = 401;
                return;
            }
            byte[] body;
            using (MemoryStream buffer = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(buffer);
                body = buffer.ToArray();
            }
            string fileName = Path.GetFileName(context.Request.Headers["xFileName"] ?? "fax.tif");
            string folder = Path.Combine(store, user ?? "anonymous");
            Directory.CreateDirectory(folder);
            int id = Jobs.Count + 1;
            string file = Path.Combine(folder, id + "-" + fileName);
            File.WriteAllBytes(file, body);
            Jobs.Add(new[] { fileName, body.Length.ToString() });
            Console.WriteLine("job {0} stored: user {1}, {2}, {3} bytes, {4}", id, user, fileName, body.Length, file);
            Answer(context, "text/plain", Page + "?id=" + id + "\r\n");
        }

        private static void Report(HttpListenerContext context)
        {
            NameValueCollection query = HttpUtility.ParseQueryString(context.Request.Url.Query);
            int id;
            if (!int.TryParse(query["id"], out id) || id < 1 || id > Jobs.Count)
            {
                context.Response.StatusCode = 404;
                return;
            }
            string[] job = Jobs[id - 1];
            string result = string.Format("Job {0}: {1}, {2} bytes, raw {3}, company {4}, sender {5}, lang {6}",
                id, job[0], job[1], query["raw"], query["company"], query["sender"], query["lang"]);
            Answer(context, "text/html", "<html><body><span id=\"labeling_lblResult\">" + HttpUtility.HtmlEncode(result) + "</span></body></html>");
        }

        private static void Answer(HttpListenerContext context, string type, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            context.Response.ContentType = type + "; charset=utf-8";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
        }
    }
}

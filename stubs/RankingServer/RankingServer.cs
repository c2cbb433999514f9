// Stand-in for the game's ranking server, which can't be had here. It listens on 127.0.0.1 only:
//   POST .../ranking.cgi with name=..&score=..&hoge=..: hoge must be the upper-case hex SHA1 of
//        name:score:SALT; then the best score per name is kept and it answers <result value="0"/>,
//        else <result value="1"/>.
//   GET  .../gethighscore.cgi?id=NAME: <highscore value="N"/>, the best score kept for NAME (0 if none).
// Usage: RankingServer PORT. SALT is the setting RANKING_SALT, by default the game's own salt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace RankingServer
{
    public class RankingServer
    {
        public const string DefaultSalt = "YOUR_SCORE_SALT_HERE";

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, ulong> bestScores = new Dictionary<string, ulong>();
        private readonly string salt;

        public RankingServer(int port, string salt)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            this.salt = salt;
        }

        public static void Main(string[] args)
        {
            var server = new RankingServer(int.Parse(args[0]), Environment.GetEnvironmentVariable("RANKING_SALT") ?? DefaultSalt);
            server.Start();
            Console.WriteLine("Ranking server listening on http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = await listener.GetContextAsync();
                    }
                    catch (Exception) when (!listener.IsListening)
                    {
                        return;
                    }
                    Answer(context);
                }
            });
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            string answer = null;
            if (path.EndsWith("/ranking.cgi") && context.Request.HttpMethod == "POST")
            {
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                var form = new Dictionary<string, string>();
                foreach (string pair in body.Split('&'))
                {
                    int equals = pair.IndexOf('=');
                    if (equals > 0)
                        form[pair.Substring(0, equals)] = WebUtility.UrlDecode(pair.Substring(equals + 1));
                }
                form.TryGetValue("name", out string name);
                form.TryGetValue("score", out string score);
                form.TryGetValue("hoge", out string hoge);
                ulong points = 0;
                bool accepted = name != null && score != null
                    && hoge == Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(name + ":" + score + ":" + salt)))
                    && ulong.TryParse(score, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out points);
                if (accepted)
                {
                    lock (bestScores)
                        bestScores[name] = Math.Max(points, bestScores.GetValueOrDefault(name));
                }
                answer = "<result value=\"" + (accepted ? 0 : 1) + "\"/>";
            }
            else if (path.EndsWith("/gethighscore.cgi"))
            {
                lock (bestScores)
                    answer = "<highscore value=\"" + bestScores.GetValueOrDefault(context.Request.QueryString["id"] ?? "") + "\"/>";
            }
            if (answer == null)
                context.Response.StatusCode = 404;
            else
            {
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "text/xml";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            context.Response.Close();
        }
    }
}

/*
 * Submits a score to a ranking script and reports the server's verdict. Post joins id, score and a
 * fixed salt with colons and SHA-1 hashes that into uppercase hex. It sends name, score and the
 * hash as a form body by asynchronous POST, and the completion handler reads the first result
 * element of the XML reply. A value of "1" is reported as an error and anything else as success.
 * RankingError and RankingReceive are public delegate fields, so callers assign or combine them
 * directly; each is invoked only when set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Net;
using System.Xml.Linq;
using System.Security.Cryptography;
using System.Text;

namespace LiftSkirts.Common
{
    public class PostScoreErrorEventArgs : EventArgs {
	    public string Error;
    }

    public class PostScoreSuccessEventArgs : EventArgs {
	    public string Error;
    }

    /// <summary>
    /// Holds one ranking row: rank, score and name go through properties, while date and host are
    /// bare public fields.
    /// </summary>
    public class RankingData {
        private int rank;
        private string score;
        private string name;
        public string date;
        public string host;

        public int Rank
        {
            set { this.rank = value; }
            get { return this.rank; }
        }

        public string Score
        {
            set { this.score = value; }
            get { return this.score; }
        }

        public string Name
        {
            set { this.name = value; }
            get { return this.name; }
        }
    }   
    public class Result
    {
        public string resultcode;
    }

    public class PostScore
    {
        public delegate void RankingErrorHandler(object sender, PostScoreErrorEventArgs e);

        public delegate void RankingReceiveHandler(object sender, PostScoreSuccessEventArgs e);


        private bool IsPosting;

        public RankingErrorHandler RankingError;

        public RankingReceiveHandler RankingReceive;

        private WebClient client = new WebClient();

        private string cginame = "ranking.cgi";

        private string id;


        /// <summary>
        /// Encodes the text as UTF-8, hashes it with SHA-1 and returns the 20-byte digest as 40 hex
        /// digits; BitConverter writes pairs like "AB-CD", so the dashes are stripped.
        /// </summary>
        public static string GetSHA1Hash(string val)
        {
            //文字列をbyte型配列に変換
            byte[] bs = Encoding.UTF8.GetBytes(val);
            SHA1 SHA1 = new SHA1Managed();
            byte[] Hash = SHA1.ComputeHash(bs);
            return BitConverter.ToString(Hash).Replace("-", "").ToUpper();
        }

        /// <summary>
        /// The URI is built inside Post, so a new CgiName only affects later Post calls.
        /// </summary>
        public string CgiName
        {
            get { return cginame; }
            set { this.cginame = value; }
        }

        public void Post(string id, string score)
        {
            // 3つを連結させた文字列を送信する。この時、比較対象の文字列はそのままでは生で送ること
            string salt = "YOUR_SCORE_SALT_HERE";
            // The colons keep the fields apart, so id "a1" with score "2" hashes differently from
            // id "a" with score "12".
            string cat = id + ":" + score + ":" + salt;
            // 連結させた文字列をSHA1でハッシュ化し、大文字の16進文字列にする。
            string hash = GetSHA1Hash(cat);
            // スコアを送信
            string data = String.Format("name={0}&score={1}&hoge={2}", Uri.EscapeDataString(id), Uri.EscapeDataString(score), hash);
	        // The hash is plain hex and needs no escaping, while name and score are escaped
	        // because they go into the form body as given.
	        client.UploadStringAsync(new Uri(cginame, UriKind.Relative), "POST", data);
        }

        /// <summary>
        /// Cancelling a pending upload makes the completion handler run with Cancelled set, which
        /// reports "canceled" through RankingError.
        /// </summary>
        public void Cancel()
        {
            client.CancelAsync();
        }

        public PostScore()
        {
			// The handler is attached once here, so every Post on this instance completes through
			// client_UploadStringCompleted.
			client.UploadStringCompleted += client_UploadStringCompleted;
        }


        private void client_UploadStringCompleted(object sender, UploadStringCompletedEventArgs e)
        {
            IsPosting = false;

            if (e.Cancelled)
            {
                OnError("canceled");
                return;
            }
            if (e.Error != null)
            {
                // A transport error is shown in a message box and then also passed on to
                // RankingError.
                MessageBox.Show(e.Error.ToString());
                OnError(e.Error.ToString());
                return;
            }

            try
            {
                XDocument xd = XDocument.Parse(e.Result);
	            IEnumerable<Result> ie;
	            ie = from ranking_response in xd.Descendants("result")
	                 select new Result
	                 {
	                     resultcode = (string)ranking_response.Attribute("value")
	                 };

	            List<Result> list = ie.ToList();
                // Only the first result element is checked. A reply with none makes list[0] throw,
                // which the catch reports along with the reply text. A missing value attribute
                // reads as null, which is not "1" and so counts as success.
                if (list[0].resultcode == "1")
                {
                    OnError("value = 1!!");
                }
                else
                {
                    OnSuccess();
                }
            }
            catch (Exception err)
            {
                // As in GetHighScore, the reply text is appended so the error shows what came
                // back.
                OnError(err.ToString() + e.Result);
            }
        }

        protected void OnError(string error)
        {
            if (this.RankingError != null)
            {
                RankingError(this, new PostScoreErrorEventArgs() { Error = error });
                
            }
        }

        protected void OnSuccess()
        {
            if (this.RankingReceive != null)
            {
                RankingReceive(this, new PostScoreSuccessEventArgs());
            }
        }

        
    }
}

/*
 * Fetches a user's high score from a server script. Get sends an asynchronous GET with the escaped
 * id as the query, and the WebClient completion handler parses the XML reply. The reply must hold
 * exactly one highscore element; its value attribute is parsed as an unsigned 64-bit number,
 * stored formatted in HighScore._highestScore and raised through HighScoreReceive. Cancellation,
 * transport errors, a wrong element count or a parse failure go to HighScoreError as text instead.
 * Each instance owns one WebClient, and every request on it shares that completion handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using System.Windows;
using System.Globalization;

namespace LiftSkirts.Common
{
    public class GetHighScoreErrorEventArgs : EventArgs {
	    public string Error;
    }

    public class GetHighScoreSuccessEventArgs : EventArgs {
	    public UInt64 highScore;
    }

    public class GetHighScoreResult
    {
        public UInt64 highScore;
    }
    public class GetHighScore
    {
	    public delegate void HighScoreErrorHandler(object sender, GetHighScoreErrorEventArgs e);

	    public delegate void HighScoreReceiveHandler(object sender, GetHighScoreSuccessEventArgs e);

        private bool IsPosting;

	    public event HighScoreErrorHandler HighScoreError;

	    public event HighScoreReceiveHandler HighScoreReceive;

        private WebClient client = new WebClient();

        private string cginame = "gethighscore.cgi";

        public GetHighScore()
        {
	        client.DownloadStringCompleted += new DownloadStringCompletedEventHandler(client_DownloadStringCompleted);
        }

	    public void Get(string userid)
	    {
		    // EscapeDataString keeps ids containing spaces, & or = from breaking the query, e.g.
		    // "a b" becomes ?id=a%20b.
		    string cgiget = "?id=" + Uri.EscapeDataString(userid);
			Uri wurl = new Uri(cginame + cgiget, UriKind.RelativeOrAbsolute);
		    this.client.DownloadStringAsync(wurl);
	    }

	    /// <summary>
	    /// Raised only when a handler is attached; with none the error text is dropped.
	    /// </summary>
	    protected void OnError(string error)
	    {
		    if (this.HighScoreError != null)
		    {
			    HighScoreError(this, new GetHighScoreErrorEventArgs() { Error = error });
		    }
	    }

	    /// <summary>
	    /// Like OnError, this does nothing when no handler is attached.
	    /// </summary>
	    protected void OnSuccess(UInt64 highScore)
	    {
		    if (this.HighScoreReceive != null)
		    {
			    HighScoreReceive(this, new GetHighScoreSuccessEventArgs() { highScore = highScore});
		    }
	    }

        private void client_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            IsPosting = false;

            if (e.Cancelled)
            {
                OnError("canceled");
                return;
            }
            if (e.Error != null)
            {
                OnError(e.Error.ToString());
                return;
            }

            try
            {
                XDocument xd = XDocument.Parse(e.Result);
	            IEnumerable<GetHighScoreResult> ie;
	            ie = from ranking_response in xd.Descendants("highscore")
	                 select new GetHighScoreResult
	                 {
	                     // A missing value attribute yields a null string and ulong.Parse throws,
	                     // as it also does for negative or non-numeric text; both cases end in the
	                     // catch below.
	                     highScore = ulong.Parse((string)ranking_response.Attribute("value"))
	                 };

	            List<GetHighScoreResult> list = ie.ToList();
                // Zero and several highscore elements are both rejected, so a score is only taken
                // from an unambiguous reply.
                if (list.Count != 1)
                {
                    OnError("value = 1!!");
                }
                else
                {
                    // N0 with the invariant culture gives comma-grouped digits and no decimals,
                    // e.g. 1234567 becomes "1,234,567"; it is stored before OnSuccess so handlers
                    // already see the new text.
                    HighScore._highestScore = list[0].highScore.ToString("N0", CultureInfo.InvariantCulture);
                    OnSuccess(list[0].highScore);
                }
            }
            catch (Exception err)
            {
                // The raw reply is appended to the exception text so the error shows what the
                // server actually sent.
                OnError(err.ToString() + e.Result);
            }
        }
    }
}

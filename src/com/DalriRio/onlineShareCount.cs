/*
 * An ASP.NET Web Forms page that looks up a share count for a typed web address. On button click
 * it checks that an address was typed and a network was picked, then builds a query URL from the
 * escaped address. It fetches the JSON reply over HTTP GET, deserializes it with Json.NET into one
 * of two plain data classes, and shows the returned address and count in two labels. Web failures
 * are caught and their message is shown in place of the count.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net;
using System.IO;
using Newtonsoft.Json;

namespace SocialShareCount
{
    public class SocialShareCount : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox txtWebsite;
        protected RadioButtonList rbLstSocialType;
        protected Button btnShareCount;
        protected Label lblWebsite;
        protected Label lblShareCount;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void btnShareCount_Click(object sender, EventArgs e)
        {
            // The trimmed text is only tested for emptiness; the untrimmed text is what gets
            // escaped and sent. A SelectedIndex of -1 means no option is picked, so nothing runs
            // and the labels keep their previous values.
            if (!(String.IsNullOrEmpty(txtWebsite.Text.Trim())) && rbLstSocialType.SelectedIndex > -1)
            {
                try
                {
                    // The match ignores case, and any value other than "fb" or "tw" leaves both
                    // labels unchanged.
                    if (String.Compare(rbLstSocialType.SelectedValue, "fb", true) == 0)
                    {
                        string faceBookSharingInformationUrl = "http://graph.facebook.com/?id=";
                        // EscapeDataString encodes the whole address, for example "a b/c" becomes
                        // "a%20b%2Fc", so its slashes and query characters stay inside the id
                        // parameter.
                        faceBookSharingInformationUrl += Uri.EscapeDataString(txtWebsite.Text);
                        string faceBookSharingInfoJson = GetSharingInformationJson(faceBookSharingInformationUrl);
                        FaceBookSharingInfo faceBookSharingInfo = (FaceBookSharingInfo)JsonConvert.DeserializeObject(faceBookSharingInfoJson, typeof(FaceBookSharingInfo));
                        lblWebsite.Text = faceBookSharingInfo.id;
                        // If the reply has no shares field, the int default of 0 is shown.
                        lblShareCount.Text = faceBookSharingInfo.shares.ToString();
                    }
                    else if (String.Compare(rbLstSocialType.SelectedValue, "tw", true) == 0)
                    {
                        string twitterSharingInformationUrl = "http://urls.api.twitter.com/1/urls/count.json?url=";
                        twitterSharingInformationUrl += Uri.EscapeDataString(txtWebsite.Text);
                        string twitterSharingInfoJson = GetSharingInformationJson(twitterSharingInformationUrl);
                        TwitterSharingInfo twitterSharingInfo = (TwitterSharingInfo)JsonConvert.DeserializeObject(twitterSharingInfoJson, typeof(TwitterSharingInfo));
                        lblWebsite.Text = twitterSharingInfo.url;
                        lblShareCount.Text = twitterSharingInfo.count.ToString();
                    }
                }
                catch (WebException ex)
                {
                    // Only WebException is handled here, and its message is HTML-encoded before it
                    // goes into the label.
                    lblWebsite.Text = string.Empty;
                    lblShareCount.Text = HttpUtility.HtmlEncode(ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns the whole response body as one string. GetResponse throws WebException for
        /// failing HTTP statuses, and the click handler catches it.
        /// </summary>
        private string GetSharingInformationJson(string restApiUrl)
        {
            string jsonResult = string.Empty;

            var request = WebRequest.Create(restApiUrl) as HttpWebRequest;
            request.Method = "GET";
            request.ContentType = "text/json";

            using (var response = request.GetResponse() as HttpWebResponse)
            {
                var reader = new StreamReader(response.GetResponseStream());
                jsonResult = reader.ReadToEnd();
            }
            return jsonResult;
        }
    }

    /// <summary>
    /// Json.NET fills these properties by matching JSON names. Fields missing from the reply stay
    /// null or 0, and comments is filled but never displayed.
    /// </summary>
    public class FaceBookSharingInfo
    {
        private string _id;
        private int _faceBookShares;
        private int _faceBookComments;

        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int shares
        {
            get { return _faceBookShares; }
            set { _faceBookShares = value; }
        }

        public int comments
        {
            get { return _faceBookComments;}
            set { _faceBookComments = value; }
        }
    }

    /// <summary>
    /// Filled the same way from the Twitter reply: url echoes the address that was looked up and
    /// count holds the number shown.
    /// </summary>
    public class TwitterSharingInfo
    {
        private string _twitterShareUrl;
        private int _twitterShareCount;

        public string url
        {
            get { return _twitterShareUrl; }
            set { _twitterShareUrl = value; }
        }

        public int count
        {
            get { return _twitterShareCount; }
            set { _twitterShareCount = value; }
        }
    }
}

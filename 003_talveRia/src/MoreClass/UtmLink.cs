namespace talveRia.MoreClass
{
    /// <summary>
    /// Line of a UTM link list (opt/in, opt/out): &lt;url replyId=".."&gt;address&lt;/url&gt;.
    /// </summary>
    public class UtmLink
    {
        public string ReplyId;
        public string Url;
    }
}

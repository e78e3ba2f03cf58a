namespace talveRia.MoreClass
{
    /// <summary>
    /// UTM reply to a sent document or query: &lt;A&gt;&lt;url&gt;..&lt;/url&gt;&lt;sign&gt;..&lt;/sign&gt;&lt;/A&gt;.
    /// Url is empty if UTM returned an error or the reply was not read; Sign_ReplyId then holds the error.
    /// </summary>
    public class UtmReply
    {
        public string Url;
        public string Sign_ReplyId;
    }
}

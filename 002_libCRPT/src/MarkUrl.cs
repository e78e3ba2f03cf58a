namespace libCRPT
{
    public static class MarkUrl
    {
        /// <summary>
        /// Every request URL is this base followed by one of the paths below; they are public
        /// static fields, so they can be changed at run time.
        /// </summary>
        public static string UrlMark = "https://markirovka.crpt.ru";

        //Авторизация
        public static string UrlQueryAuthKey = @"/api/v3/true-api/auth/key";
        public static string UrlQueryKeySession = @"/api/v3/true-api/auth/simpleSignIn";

        //доп информация по товару
        public static string UrlQueryProductInfo = @"/api/v4/true-api/product/info";

        //документы в лк
        public static string UrlLkDocuments = "/api/v3/true-api/lk/documents/create?pg={0}";

        //Статус документа подключения к маркировке
        //https://markirovka.crpt.ru/api/v3/true-api/doc/{идентификатор документа}/info
        public static string UrlLkDocInfo = @"/api/v3/true-api/doc/{0}/info";
    }
}

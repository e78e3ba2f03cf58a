namespace EGAIS.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EGAIS.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Документ отменен автоматически.
        /// </summary>
        internal static string DocNotSended {
            get {
                return ResourceManager.GetString("DocNotSended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Документ отправлен автоматически.
        /// </summary>
        internal static string DocSended {
            get {
                return ResourceManager.GetString("DocSended", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на В документе нет записей.
        /// </summary>
        internal static string EmptyDoc {
            get {
                return ResourceManager.GetString("EmptyDoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка копирования документа.
        /// </summary>
        internal static string ErrorCopyDoc {
            get {
                return ResourceManager.GetString("ErrorCopyDoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка удаления документа.
        /// </summary>
        internal static string ErrorDelDoc {
            get {
                return ResourceManager.GetString("ErrorDelDoc", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка запроса обработчика.
        /// </summary>
        internal static string ErrorGetExtQuery {
            get {
                return ResourceManager.GetString("ErrorGetExtQuery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка выполнения скрипта с обработкой ЕГАИС.
        /// </summary>
        internal static string ErrorRunScript {
            get {
                return ResourceManager.GetString("ErrorRunScript", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка сохранения документа.
        /// </summary>
        internal static string ErrorSaveDoc {
            get {
                return ResourceManager.GetString("ErrorSaveDoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка отпраки запроса.
        /// </summary>
        internal static string ErrorSendedQuery {
            get {
                return ResourceManager.GetString("ErrorSendedQuery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не верно введены данные!.
        /// </summary>
        internal static string NoCorrectEnter {
            get {
                return ResourceManager.GetString("NoCorrectEnter", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос отправлен.
        /// </summary>
        internal static string QuerySended {
            get {
                return ResourceManager.GetString("QuerySended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создать копию документа?.
        /// </summary>
        internal static string QuestionCopyDoc {
            get {
                return ResourceManager.GetString("QuestionCopyDoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалить документ?.
        /// </summary>
        internal static string QuestionDelDoc {
            get {
                return ResourceManager.GetString("QuestionDelDoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалить запись?.
        /// </summary>
        internal static string QuestionDelPosition {
            get {
                return ResourceManager.GetString("QuestionDelPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранить?.
        /// </summary>
        internal static string QuestionSaveDoc {
            get {
                return ResourceManager.GetString("QuestionSaveDoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подписать и передать в УТМ?.
        /// </summary>
        internal static string QuestionSendDocToEgais {
            get {
                return ResourceManager.GetString("QuestionSendDocToEgais", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ответ на запрос:\.
        /// </summary>
        internal static string ReplyFrom {
            get {
                return ResourceManager.GetString("ReplyFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмененный документ нельзя изменять и отправлять!.
        /// </summary>
        internal static string ResendDocBan {
            get {
                return ResourceManager.GetString("ResendDocBan", resourceCulture);
            }
        }
    }
}

namespace TALBETO.Properties {
    /// <summary>
    ///   Класс ресурсов со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX, а затем перезапустите ResGen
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TALBETO.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурсов со строгой типизацией.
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
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap _8821 {
            get {
                object obj = ResourceManager.GetObject("_8821", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap _9821F {
            get {
                object obj = ResourceManager.GetObject("_9821F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap add_16px {
            get {
                object obj = ResourceManager.GetObject("add_16px", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap line {
            get {
                object obj = ResourceManager.GetObject("line", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap P112_1x1 {
            get {
                object obj = ResourceManager.GetObject("P112_1x1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap P112_1x2 {
            get {
                object obj = ResourceManager.GetObject("P112_1x2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap P112_1x3 {
            get {
                object obj = ResourceManager.GetObject("P112_1x3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap P112_2x2 {
            get {
                object obj = ResourceManager.GetObject("P112_2x2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap P112_2x3 {
            get {
                object obj = ResourceManager.GetObject("P112_2x3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap P112_2x4 {
            get {
                object obj = ResourceManager.GetObject("P112_2x4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap P112_3x3 {
            get {
                object obj = ResourceManager.GetObject("P112_3x3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap P112_3x4 {
            get {
                object obj = ResourceManager.GetObject("P112_3x4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap P812_1x1 {
            get {
                object obj = ResourceManager.GetObject("P812_1x1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap P812_1x2 {
            get {
                object obj = ResourceManager.GetObject("P812_1x2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap P812_1x3 {
            get {
                object obj = ResourceManager.GetObject("P812_1x3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap P812_2x2 {
            get {
                object obj = ResourceManager.GetObject("P812_2x2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap P812_2x3 {
            get {
                object obj = ResourceManager.GetObject("P812_2x3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap P812_2x31 {
            get {
                object obj = ResourceManager.GetObject("P812_2x31", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap P812_2x32 {
            get {
                object obj = ResourceManager.GetObject("P812_2x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap P812_2x4 {
            get {
                object obj = ResourceManager.GetObject("P812_2x4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap P812_3x3 {
            get {
                object obj = ResourceManager.GetObject("P812_3x3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap P812_3x4 {
            get {
                object obj = ResourceManager.GetObject("P812_3x4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap pimgpsh_fullsize_distr {
            get {
                object obj = ResourceManager.GetObject("pimgpsh_fullsize_distr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap pimgpsh_fullsize_distr_1027 {
            get {
                object obj = ResourceManager.GetObject("pimgpsh_fullsize_distr-1027", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap PL_logo {
            get {
                object obj = ResourceManager.GetObject("PL_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap stop_16px {
            get {
                object obj = ResourceManager.GetObject("stop_16px", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap subtract_16px_ {
            get {
                object obj = ResourceManager.GetObject("subtract_16px_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap wdh {
            get {
                object obj = ResourceManager.GetObject("wdh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap, аналогичный (Значок).
        /// </summary>
        internal static System.Drawing.Bitmap wdhcover1 {
            get {
                object obj = ResourceManager.GetObject("wdhcover1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

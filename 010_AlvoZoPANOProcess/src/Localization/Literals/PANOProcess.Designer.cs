namespace AlvoZo.PANOProcess.Localization.Literals {
    // The status texts of the tasks and their progress (ITask, TimeRemainingInfo), in the form of
    // a generated resource class; the class and its .resx did not come with the code.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class PANOProcess {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new global::System.Resources.ResourceManager("AlvoZo.PANOProcess.Localization.Literals.PANOProcess", typeof(PANOProcess).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ITask_EStatus_Waiting {
            get {
                return ResourceManager.GetString("ITask_EStatus_Waiting", resourceCulture);
            }
        }

        internal static string ITask_EStatus_Aborted {
            get {
                return ResourceManager.GetString("ITask_EStatus_Aborted", resourceCulture);
            }
        }

        internal static string ITask_doWork_BeforeWork {
            get {
                return ResourceManager.GetString("ITask_doWork_BeforeWork", resourceCulture);
            }
        }

        internal static string ITask_GetStatusString_Ready {
            get {
                return ResourceManager.GetString("ITask_GetStatusString_Ready", resourceCulture);
            }
        }

        internal static string ITask_GetStatusString_Processing {
            get {
                return ResourceManager.GetString("ITask_GetStatusString_Processing", resourceCulture);
            }
        }

        internal static string TimeRemainingInfo_GetProgressString_RemainingTime {
            get {
                return ResourceManager.GetString("TimeRemainingInfo_GetProgressString_RemainingTime", resourceCulture);
            }
        }

        internal static string TimeRemainingInfo_GetProgressString_NoRemainingTime {
            get {
                return ResourceManager.GetString("TimeRemainingInfo_GetProgressString_NoRemainingTime", resourceCulture);
            }
        }
    }
}

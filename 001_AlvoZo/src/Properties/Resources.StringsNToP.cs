/*
 * Exposes named text entries as static, read-only string properties of the partial Resources
 * class. Each getter passes its own key, written as a string literal, together with the shared
 * resourceCulture value to ResourceManager.GetString, and returns whatever that call gives back.
 * Nothing is cached in these getters: every read calls GetString again. A change to
 * resourceCulture therefore affects the next read, while strings that callers already hold keep
 * their earlier text. The properties share no state beyond ResourceManager and resourceCulture, so
 * they can be read in any order and need no setup call between them.
 */
namespace AlvoZo.Properties
{
    public partial class Resources
    {
        /// <summary>
        /// The lookup uses only the quoted literal, not the property name. Renaming the property
        /// through a refactoring keeps the same entry. Editing the literal points the getter at a
        /// different entry, and that entry must exist in the resource data under exactly the new
        /// name.
        /// </summary>
        public static string strNotificationVectorPolygonMergeStarted
        {
            // NoInlining applies to the get accessor and stops the JIT from folding this getter
            // into its callers. Every use therefore goes through a real call, and the GetString
            // lookup runs in the getter's own frame.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strNotificationVectorPolygonMergeStarted", resourceCulture); }
        }

        /// <summary>
        /// The key literal is passed exactly as written here. Its spelling, not the property name,
        /// is what has to match the stored entry, so both must be kept in step only if the entry
        /// itself is renamed.
        /// </summary>
        public static string strNotificationVectorScreenhotStarted
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strNotificationVectorScreenhotStarted", resourceCulture); }
        }

        /// <summary>
        /// There is no setter, so callers can only read this text. Changing what it returns means
        /// changing the resource data or resourceCulture; nothing assigned through this class can
        /// do it.
        /// </summary>
        public static string strNotificationVectorSplitEditStarted
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strNotificationVectorSplitEditStarted", resourceCulture); }
        }

        /// <summary>
        /// Because the property is static, reading it needs no Resources instance. The result
        /// depends only on the fixed key and on the value resourceCulture holds at the moment of
        /// the read.
        /// </summary>
        public static string strNotificationVolumeRegionSelection
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strNotificationVolumeRegionSelection", resourceCulture); }
        }

        /// <summary>
        /// Example: read strNotSet once with resourceCulture holding culture A, and the returned
        /// string is A's entry. Change resourceCulture to culture B and the next read calls
        /// GetString with B. A string saved from the first read stays A's text, because strings are
        /// immutable and nothing here updates it.
        /// </summary>
        public static string strNotSet
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strNotSet", resourceCulture); }
        }

        /// <summary>
        /// The stored text is returned unchanged; this getter formats nothing and substitutes no
        /// values. If a caller needs numbers or names inside the text, it must insert them itself
        /// after the read.
        /// </summary>
        public static string strNumberObjectsImported
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strNumberObjectsImported", resourceCulture); }
        }

        public static string strObfuscationAbortWaiting
        {
            // This getter has the same shape as its neighbours: one GetString call with one fixed
            // key and the shared culture. The three getters in this group are independent lookups,
            // and reading one does not prepare or affect the others.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObfuscationAbortWaiting", resourceCulture); }
        }

        public static string strObfuscationInProgress
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObfuscationInProgress", resourceCulture); }
        }

        public static string strObfuscationInProgressTitle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObfuscationInProgressTitle", resourceCulture); }
        }

        /// <summary>
        /// The strObject getters that follow are each looked up separately. A caller that reads
        /// many of them, for example when filling a list, pays one GetString call per property per
        /// read, because no result is kept between calls.
        /// </summary>
        public static string strObject3dModel
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObject3dModel", resourceCulture); }
        }

        public static string strObjectBox
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectBox", resourceCulture); }
        }

        /// <summary>
        /// In every getter here the key is identical to the property name. Searching the codebase
        /// for either string therefore finds both the accessor and its lookup key.
        /// </summary>
        public static string strObjectCount
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectCount", resourceCulture); }
        }

        public static string strObjectCylinder
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectCylinder", resourceCulture); }
        }

        /// <summary>
        /// strObjects and strObjectCount are separate keys with separate entries. The getters do
        /// not combine them or derive one from the other.
        /// </summary>
        public static string strObjects
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjects", resourceCulture); }
        }

        public static string strObjectSphere
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectSphere", resourceCulture); }
        }

        /// <summary>
        /// Each read returns a new call result, so two reads of strObjectsSaved can differ if
        /// resourceCulture changes between them.
        /// </summary>
        public static string strObjectsSaved
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectsSaved", resourceCulture); }
        }

        public static string strObjectStar
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectStar", resourceCulture); }
        }

        public static string strObjectTeapot
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTeapot", resourceCulture); }
        }

        public static string strObjectTexturedBox
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTexturedBox", resourceCulture); }
        }

        /// <summary>
        /// The key is used verbatim: the getter adds no prefix, suffix or culture tag. Culture
        /// selection happens only through the resourceCulture argument, never by changing the key.
        /// </summary>
        public static string strObjectTallavelEtower
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelEtower", resourceCulture); }
        }

        public static string strObjectTallavelMfg12
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg12", resourceCulture); }
        }

        /// <summary>
        /// Left and Right variants are two distinct keys. Reading one never returns the other's
        /// entry, since each getter passes exactly one fixed name to GetString.
        /// </summary>
        public static string strObjectTallavelMfg12EtowerLeft
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg12EtowerLeft", resourceCulture); }
        }

        public static string strObjectTallavelMfg12EtowerRight
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg12EtowerRight", resourceCulture); }
        }

        public static string strObjectTallavelMfg12Nokia
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg12Nokia", resourceCulture); }
        }

        public static string strObjectTallavelMfg12NokiaEtowerLeft
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg12NokiaEtowerLeft", resourceCulture); }
        }

        public static string strObjectTallavelMfg12NokiaEtowerRight
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg12NokiaEtowerRight", resourceCulture); }
        }

        public static string strObjectTallavelMfg15
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg15", resourceCulture); }
        }

        /// <summary>
        /// Digits in the key are part of the literal name and are not parsed or split.
        /// strObjectTallavelMfg15160 is one key, unrelated in lookup to strObjectTallavelMfg15.
        /// </summary>
        public static string strObjectTallavelMfg15160
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg15160", resourceCulture); }
        }

        public static string strObjectTallavelMfg15160EtowerLeft
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg15160EtowerLeft", resourceCulture); }
        }

        public static string strObjectTallavelMfg15160EtowerRight
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg15160EtowerRight", resourceCulture); }
        }

        public static string strObjectTallavelMfg15EtowerLeft
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg15EtowerLeft", resourceCulture); }
        }

        /// <summary>
        /// The Old and V2 suffixes form further independent keys. There is no lookup chain from
        /// strObjectTallavelMfg15EtowerLeftOld to strObjectTallavelMfg15EtowerLeft or the reverse;
        /// each getter asks for its own name only.
        /// </summary>
        public static string strObjectTallavelMfg15EtowerLeftOld
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg15EtowerLeftOld", resourceCulture); }
        }

        public static string strObjectTallavelMfg15EtowerLeftV2
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg15EtowerLeftV2", resourceCulture); }
        }

        public static string strObjectTallavelMfg15EtowerRight
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg15EtowerRight", resourceCulture); }
        }

        public static string strObjectTallavelMfg15EtowerRightOld
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg15EtowerRightOld", resourceCulture); }
        }

        /// <summary>
        /// Same pattern as the left-side V2 key. Renaming the V2 entry in the resource data without
        /// changing this literal would break only this getter; the other right-side keys would be
        /// unaffected.
        /// </summary>
        public static string strObjectTallavelMfg15EtowerRightV2
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg15EtowerRightV2", resourceCulture); }
        }

        public static string strObjectTallavelMfg15Nokia
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg15Nokia", resourceCulture); }
        }

        public static string strObjectTallavelMfg15NokiaEtowerLeft
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg15NokiaEtowerLeft", resourceCulture); }
        }

        public static string strObjectTallavelMfg15NokiaEtowerRight
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg15NokiaEtowerRight", resourceCulture); }
        }

        public static string strObjectTallavelMfg15Old
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg15Old", resourceCulture); }
        }

        /// <summary>
        /// Because every key in this group is a separate literal, adding a new variant means adding
        /// a new property with its own literal and a matching stored entry. No existing getter
        /// picks it up on its own.
        /// </summary>
        public static string strObjectTallavelMfg15V2
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg15V2", resourceCulture); }
        }

        public static string strObjectTallavelMfg18
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg18", resourceCulture); }
        }

        /// <summary>
        /// The Mfg18 trio repeats the base, Left and Right pattern used by the Mfg12 and Mfg15
        /// keys, with three separate lookups and no shared state between them.
        /// </summary>
        public static string strObjectTallavelMfg18EtowerLeft
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg18EtowerLeft", resourceCulture); }
        }

        public static string strObjectTallavelMfg18EtowerRight
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg18EtowerRight", resourceCulture); }
        }

        public static string strObjectTallavelMfg8Huawei
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg8Huawei", resourceCulture); }
        }

        public static string strObjectTallavelMfg8HuaweiEtowerLeft
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg8HuaweiEtowerLeft", resourceCulture); }
        }

        public static string strObjectTallavelMfg8HuaweiEtowerRight
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfg8HuaweiEtowerRight", resourceCulture); }
        }

        /// <summary>
        /// An Nvt10 key is looked up exactly like the others. Its three getters differ only in the
        /// literal passed to GetString.
        /// </summary>
        public static string strObjectTallavelMfgNvt10
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfgNvt10", resourceCulture); }
        }

        public static string strObjectTallavelMfgNvt10EtowerLeft
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfgNvt10EtowerLeft", resourceCulture); }
        }

        public static string strObjectTallavelMfgNvt10EtowerRight
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMfgNvt10EtowerRight", resourceCulture); }
        }

        public static string strObjectTallavelMiniNvt
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectTallavelMiniNvt", resourceCulture); }
        }

        /// <summary>
        /// strObjectUnknown is an ordinary key. This getter does not connect it to the other
        /// strObject keys, and it is fetched only when this property itself is read.
        /// </summary>
        public static string strObjectUnknown
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strObjectUnknown", resourceCulture); }
        }

        public static string strOnlineServiceUsageHints
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strOnlineServiceUsageHints", resourceCulture); }
        }

        /// <summary>
        /// As with every getter here, this returns text only. Whatever the text describes is not
        /// checked or enforced by this code.
        /// </summary>
        public static string strOnlyAvailableIn64Bit
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strOnlyAvailableIn64Bit", resourceCulture); }
        }

        public static string strOpen
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strOpen", resourceCulture); }
        }

        /// <summary>
        /// The question and its title come from two separate entries read by two separate calls. If
        /// resourceCulture changed between reading strOpenNewModelQuestion and
        /// strOpenNewModelTitle, the two strings shown together could come from different cultures.
        /// </summary>
        public static string strOpenNewModelQuestion
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strOpenNewModelQuestion", resourceCulture); }
        }

        public static string strOpenNewModelTitle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strOpenNewModelTitle", resourceCulture); }
        }

        public static string strOpenObjectInTool
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strOpenObjectInTool", resourceCulture); }
        }

        /// <summary>
        /// Title text is a plain string lookup like the rest. No relationship to
        /// strOpenNewModelTitle exists in this code beyond the shared prefix.
        /// </summary>
        public static string strOpenProjectTitle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strOpenProjectTitle", resourceCulture); }
        }

        public static string strOperationNotApplicable
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strOperationNotApplicable", resourceCulture); }
        }

        /// <summary>
        /// strOrientation, strPitch and strPosition are unrelated lookups. Nothing here groups
        /// them, so a caller that shows them together reads each one separately.
        /// </summary>
        public static string strOrientation
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strOrientation", resourceCulture); }
        }

        /// <summary>
        /// Where this property sits among the declarations has no effect on lookup. Members of a
        /// partial class may appear in any order and in any of its declarations, and the compiler
        /// merges them into one class.
        /// </summary>
        public static string strCalleToInitializationFailed
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strCalleToInitializationFailed", resourceCulture); }
        }

        public static string strPcdFileFilter
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strPcdFileFilter", resourceCulture); }
        }

        /// <summary>
        /// A filter entry is an ordinary string here. This getter does not parse or validate its
        /// content, so any required layout must already be present in the stored text.
        /// </summary>
        public static string strPdfFileFilter
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strPdfFileFilter", resourceCulture); }
        }

        public static string strPitch
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strPitch", resourceCulture); }
        }

        public static string strPleaseWait
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strPleaseWait", resourceCulture); }
        }

        public static string strPlyFileFilter
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strPlyFileFilter", resourceCulture); }
        }

        /// <summary>
        /// Like the other filter getters, this one returns the entry for the current
        /// resourceCulture. Each read repeats the lookup, even for text that is usually the same in
        /// every culture.
        /// </summary>
        public static string strPngFileFilter
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strPngFileFilter", resourceCulture); }
        }

        public static string strPointcloudDeactivated
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strPointcloudDeactivated", resourceCulture); }
        }

        /// <summary>
        /// strPointcloudDeactivated and strPointcloudReactivatedQ are two independent entries.
        /// Reading one has no effect on the other, and nothing here tracks which of them was read
        /// last.
        /// </summary>
        public static string strPointcloudReactivatedQ
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strPointcloudReactivatedQ", resourceCulture); }
        }

        public static string strPointCount
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strPointCount", resourceCulture); }
        }

        public static string strPointImportDone
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strPointImportDone", resourceCulture); }
        }

        /// <summary>
        /// The Done and Failed entries are separate keys. Choosing which one to show is left to the
        /// caller; this getter only fetches its own entry.
        /// </summary>
        public static string strPointImportFailed
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strPointImportFailed", resourceCulture); }
        }

        public static string strPortraitFormat
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strPortraitFormat", resourceCulture); }
        }

        public static string strPosition
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strPosition", resourceCulture); }
        }

        /// <summary>
        /// The result is handed back without any check on its content. A caller that needs
        /// non-empty text has to test the returned string itself.
        /// </summary>
        public static string strPrintDocumentName
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strPrintDocumentName", resourceCulture); }
        }

        public static string strProfilePath
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strProfilePath", resourceCulture); }
        }

        /// <summary>
        /// This entry is independent of strProfilePath. The getter performs no check against any
        /// defined path; it only returns text.
        /// </summary>
        public static string strProfilePathAlreadyDefined
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strProfilePathAlreadyDefined", resourceCulture); }
        }

        public static string strProjectDirectoryWarning
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strProjectDirectoryWarning", resourceCulture); }
        }

        public static string strProjectFileFilter
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strProjectFileFilter", resourceCulture); }
        }

        public static string strProjectHints
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strProjectHints", resourceCulture); }
        }

        /// <summary>
        /// Each of the strProjectHint keys is its own entry. strProjectHints does not contain or
        /// build strProjectHintTooManyMeasurements in this code.
        /// </summary>
        public static string strProjectHintTooManyMeasurements
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strProjectHintTooManyMeasurements", resourceCulture); }
        }

        public static string strProjectImportComplete
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strProjectImportComplete", resourceCulture); }
        }

        /// <summary>
        /// strProjectImportComplete and strProjectImportFinished are distinct keys with distinct
        /// entries. Like every getter here, this one reads resourceCulture afresh on each access,
        /// so the text follows the latest culture setting.
        /// </summary>
        public static string strProjectImportFinished
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ResourceManager.GetString("strProjectImportFinished", resourceCulture); }
        }
    }
}

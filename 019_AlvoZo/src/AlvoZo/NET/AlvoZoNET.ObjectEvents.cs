using System;
using System.Text;

namespace AlvoZo.NET
{
    public static partial class AlvoZoNET
    {
        /// <summary>
        /// Engine value keys read through GetFactor that the CS_ list lacks (the vector tool reads the
        /// panorama destination cap); numbered on after the last CS_ key.
        /// </summary>
        public static class EVALUE_KEY_
        {
            public const int PANORAMA_DESTINATION_CAP = 105;
        }

        /// <summary>
        /// Subscribing and unsubscribing combine into the aj field, which
        /// OnMeasurementDraggingStopped reads to dispatch.
        /// </summary>
        public static event IntStringCallback MeasurementDraggingStopped
        {
            add { aj += value; }
            remove { aj -= value; }
        }

        /// <summary>
        /// NoInlining keeps this method out of JIT inlining, so it stays a separate frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void OnMeasurementDraggingStopped(int iIndex)
        {
            // With no subscribers the category query is skipped entirely, so the native side is
            // only asked for the category when someone will receive it.
            if (aj != null)
            {
                try
                {
                    //Get Category
                    StringBuilder sbCat = new StringBuilder(256);
                    // The category is read once, before dispatch, so every subscriber receives the
                    // same string even if a subscriber's handler changes the native state.
                    GetLastMeasurementCategory(sbCat);

                    // GetInvocationList takes a snapshot. Handlers added or removed while this
                    // loop runs take effect only from the next notification.
                    Delegate[] Delegates = aj.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // DynamicInvoke matches the argument array against the delegate's
                            // signature at run time. The order (index, category) must match
                            // IntStringCallback, or each call throws and is swallowed by the catch
                            // below.
                            d.DynamicInvoke(new object[] { iIndex, sbCat.ToString() });
                        }
                        catch (Exception e)
                        {
                            // A failing subscriber is caught here so the remaining subscribers
                            // still run. The debugger stop happens only when a debugger is
                            // attached; otherwise the exception is dropped.
                            if (System.Diagnostics.Debugger.IsAttached)
                                System.Diagnostics.Debugger.Break();
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }
        }




        public static event IntStringCallback ObjectEditStarted
        {
            add { ak += value; }
            remove { ak -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void OnObjectEditStarted(int iIndex)
        {
            if (ak != null)
            {
                try
                {
                    //Get Category
                    StringBuilder sbCat = new StringBuilder(256);
                    // The same object-category query feeds the edit-started, edit-stopped, updated
                    // and selected notifications.
                    GetLastObjectCategory(sbCat);

                    Delegate[] Delegates = ak.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // The argument order (index, category) must stay in step with
                            // IntStringCallback.
                            d.DynamicInvoke(new object[] { iIndex, sbCat.ToString() });
                        }
                        catch (Exception e)
                        {
                            if (System.Diagnostics.Debugger.IsAttached)
                                System.Diagnostics.Debugger.Break();
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }
        }




        /// <summary>
        /// The pattern matches ObjectEditStarted: a snapshot of subscribers and a category read
        /// once, with each handler isolated.
        /// </summary>
        public static event IntStringCallback ObjectEditStopped
        {
            add { al += value; }
            remove { al -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void OnObjectEditStopped(int iIndex)
        {
            if (al != null)
            {
                try
                {
                    //Get Category
                    StringBuilder sbCat = new StringBuilder(256);
                    GetLastObjectCategory(sbCat);

                    Delegate[] Delegates = al.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            d.DynamicInvoke(new object[] { iIndex, sbCat.ToString() });
                        }
                        catch (Exception e)
                        {
                            if (System.Diagnostics.Debugger.IsAttached)
                                System.Diagnostics.Debugger.Break();
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }
        }





        /// <summary>
        /// The pattern matches ObjectEditStarted, with subscribers stored in am.
        /// </summary>
        public static event IntStringCallback ObjectUpdated
        {
            add { am += value; }
            remove { am -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void OnObjectUpdated(int iIndex)
        {
            if (am != null)
            {
                try
                {
                    //Get Category
                    StringBuilder sbCat = new StringBuilder(256);
                    GetLastObjectCategory(sbCat);

                    Delegate[] Delegates = am.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            d.DynamicInvoke(new object[] { iIndex, sbCat.ToString() });
                        }
                        catch (Exception e)
                        {
                            if (System.Diagnostics.Debugger.IsAttached)
                                System.Diagnostics.Debugger.Break();
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }
        }






        //Event Creation
        public static event EntititySelectedCallback ObjectSelected
        {
            add { an += value; }
            remove { an -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void OnObjectSelected(int iIndex, int iState)
        {
            if (an != null)
            {
                try
                {
                    //Get Category
                    StringBuilder sbCat = new StringBuilder(256);
                    GetLastObjectCategory(sbCat);

                    Delegate[] Delegates = an.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // The state goes last, after the category, to match
                            // EntititySelectedCallback. Reordering breaks every subscriber without
                            // any visible error.
                            d.DynamicInvoke(new object[] { iIndex, sbCat.ToString(), iState });
                        }
                        catch (Exception e)
                        {
                            if (System.Diagnostics.Debugger.IsAttached)
                                System.Diagnostics.Debugger.Break();
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }
        }





        public static event FeatureSelectedCallback FeatureSelected
        {
            add { ao += value; }
            remove { ao -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnFeatureSelected(int iLayerIndex)
        {
            if (ao != null)
            {
                try
                {
                    // Each builder starts with a capacity of 256 characters and is filled by the
                    // query before any subscriber runs.
                    StringBuilder sbId = new StringBuilder(256);
                    StringBuilder sbCat = new StringBuilder(256);
                    StringBuilder sbAct = new StringBuilder(256);
                    // The returned number is the only value that comes from the return rather than
                    // a builder. It is passed to subscribers as the fourth argument.
                    int nId = GetSelectedFeature(sbId, sbCat, sbAct);

                    Delegate[] Delegates = ao.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // The order is id, layer index, category, returned number, then the
                            // third builder's text. It must match FeatureSelectedCallback.
                            d.DynamicInvoke(new object[] { sbId.ToString(), iLayerIndex, sbCat.ToString(), nId, sbAct.ToString() });
                        }
                        catch (Exception e)
                        {
                            if (System.Diagnostics.Debugger.IsAttached)
                                System.Diagnostics.Debugger.Break();
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }
        }



        public static event FeatureDoubleClickCallback FeatureDoubleClick
        {
            add { ap += value; }
            remove { ap -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnFeatureDoubleClick(int iLayerIndex)
        {
            if (ap != null)
            {
                try
                {
                    StringBuilder sbId = new StringBuilder(256);
                    StringBuilder sbCat = new StringBuilder(256);
                    StringBuilder sbAct = new StringBuilder(256);
                    // Unlike OnFeatureSelected, the query's return value is not used here.
                    // Subscribers get only the three strings and the layer index.
                    GetDoubleClickedFeature(sbId, sbCat, sbAct);

                    Delegate[] Delegates = ap.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // The order is id, layer index, category, then the third builder. It
                            // must match FeatureDoubleClickCallback.
                            d.DynamicInvoke(new object[] { sbId.ToString(), iLayerIndex, sbCat.ToString(), sbAct.ToString() });
                        }
                        catch (Exception e)
                        {
                            if (System.Diagnostics.Debugger.IsAttached)
                                System.Diagnostics.Debugger.Break();
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }
        }




        public static event FeatureLayerCreatedCallback FeatureLayerCreated
        {
            add { aq += value; }
            remove { aq -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnFeatureLayerCreated(int iParam)
        {
            if (aq != null)
            {
                try
                {
                    // The three builders are filled in the same order as for feature selection:
                    // id, category, then the third value.
                    StringBuilder sbId = new StringBuilder(256);
                    StringBuilder sbCat = new StringBuilder(256);
                    StringBuilder sbAct = new StringBuilder(256);
                    // The three builders are filled before dispatch. The caller's parameter is
                    // appended last.
                    GetCreatedFeatureLayer(sbId, sbCat, sbAct);

                    Delegate[] Delegates = aq.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // The parameter from the caller goes after the three strings, to match
                            // FeatureLayerCreatedCallback.
                            d.DynamicInvoke(new object[] { sbId.ToString(), sbCat.ToString(), sbAct.ToString(), iParam });
                        }
                        catch (Exception e)
                        {
                            if (System.Diagnostics.Debugger.IsAttached)
                                System.Diagnostics.Debugger.Break();
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }
        }







        public static event FeatureLayerCreationFailedCallback FeatureLayerCreationFailed
        {
            add { ar += value; }
            remove { ar -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnFeatureLayerCreationFailed()
        {
            if (ar != null)
            {
                try
                {
                    StringBuilder sbId = new StringBuilder(256);
                    StringBuilder sbCat = new StringBuilder(256);
                    StringBuilder sbAct = new StringBuilder(256);
                    // This uses the same GetCreatedFeatureLayer query as OnFeatureLayerCreated, so
                    // the failure notification carries whatever that query reports.
                    GetCreatedFeatureLayer(sbId, sbCat, sbAct);

                    Delegate[] Delegates = ar.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // There is no trailing integer here, unlike the created notification.
                            // FeatureLayerCreationFailedCallback takes only the three strings.
                            d.DynamicInvoke(new object[] { sbId.ToString(), sbCat.ToString(), sbAct.ToString() });
                        }
                        catch (Exception e)
                        {
                            if (System.Diagnostics.Debugger.IsAttached)
                                System.Diagnostics.Debugger.Break();
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }
        }



        public static event SimpleVoidCallback FeatureLayerRetrievalDone
        {
            add { at += value; }
            remove { at -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnFeatureLayerRetrievalDone()
        {
            if (at != null)
            {
                try
                {
                    Delegate[] Delegates = at.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // An empty argument array matches the parameterless
                            // SimpleVoidCallback. Passing anything here makes each call throw.
                            d.DynamicInvoke(new object[] { });
                        }
                        catch (Exception e)
                        {
                            if (System.Diagnostics.Debugger.IsAttached)
                                System.Diagnostics.Debugger.Break();
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }
        }



        public static event SimpleVoidCallback FeatureLayersUpdated
        {
            add { au += value; }
            remove { au -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnFeatureLayersUpdated()
        {
            if (au != null)
            {
                try
                {
                    Delegate[] Delegates = au.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // This has the same parameterless dispatch as
                            // FeatureLayerRetrievalDone, with subscribers stored in au.
                            d.DynamicInvoke(new object[] { });
                        }
                        catch (Exception e)
                        {
                            if (System.Diagnostics.Debugger.IsAttached)
                                System.Diagnostics.Debugger.Break();
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }
        }


        public static event ExportDoneCallback ExportDone
        {
            add { av += value; }
            remove { av -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnExportDone(int iDone, int iFailed, int iTotal, double dOffsetX, double dOffsetY, double dOffsetZ)
        {
            if (av != null)
            {
                try
                {
                    Delegate[] Delegates = av.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // The counts and offsets pass through unchanged, in the order done,
                            // failed, total, X, Y, Z, which ExportDoneCallback must match.
                            d.DynamicInvoke(new object[] { iDone, iFailed, iTotal, dOffsetX, dOffsetY, dOffsetZ });
                        }
                        catch (Exception e)
                        {
                            if (System.Diagnostics.Debugger.IsAttached)
                                System.Diagnostics.Debugger.Break();
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }
        }


        public static event ExportProgressCallback ExportProgress
        {
            add { aw += value; }
            remove { aw -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnExportProgress(int iDone, int iFailed, int iTotal, int iStage)
        {
            if (aw != null)
            {
                try
                {
                    Delegate[] Delegates = aw.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // The values pass through unchanged in the order done, failed, total,
                            // stage, to match ExportProgressCallback.
                            d.DynamicInvoke(new object[] { iDone, iFailed, iTotal, iStage  });
                        }
                        catch (Exception e)
                        {
                            if (System.Diagnostics.Debugger.IsAttached)
                                System.Diagnostics.Debugger.Break();
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }
        }



        public static event SimpleFloatCallback CollisionProgress
        {
            add { ax += value; }
            remove { ax -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnCollisionProgress(float fProgress)
        {
            if (ax != null)
            {
                try
                {
                    Delegate[] Delegates = ax.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // The float passes through unchanged. No range check or clamping is
                            // done here.
                            d.DynamicInvoke(new object[] { fProgress });
                        }
                        catch (Exception e)
                        {
                            if (System.Diagnostics.Debugger.IsAttached)
                                System.Diagnostics.Debugger.Break();
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }
        }


        public static event SimpleBoolCallback CollisionDone
        {
            add { ay += value; }
            remove { ay -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnCollisionDone(int bRes)
        {
            if (ay != null)
            {
                try
                {
                    Delegate[] Delegates = ay.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // The int result is boxed as-is. DynamicInvoke succeeds only if
                            // SimpleBoolCallback's parameter type accepts an int.
                            d.DynamicInvoke(new object[] { bRes });
                        }
                        catch (Exception e)
                        {
                            if (System.Diagnostics.Debugger.IsAttached)
                                System.Diagnostics.Debugger.Break();
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }
        }













        /// <summary>
        /// Subscribing and unsubscribing combine into the az field.
        /// </summary>
        public static event SimpleVoidCallback StreamingStarted
        {
            add { az += value; }
            remove { az -= value; }
        }
        
    }
}

/*
 * Exposes engine notifications as static .NET events and raises them to their subscribers. Each
 * event's add and remove accessors combine handlers into a backing delegate field, and the
 * matching On method reads that field and does nothing when it is null. Otherwise it may query the
 * engine for extra strings, such as category, id and action, into StringBuilders, then calls each
 * handler on its own through DynamicInvoke. A handler that throws does not stop the handlers after
 * it, while a failure outside the per-handler loop ends that dispatch silently. Some raise methods
 * are public; the rest are reachable only from inside the class.
 */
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
            /// <summary>
            /// Being a public const, the value is compiled into any assembly that uses it, so
            /// changing it means rebuilding those callers as well.
            /// </summary>
            public const int PANORAMA_DESTINATION_CAP = 105;
        }

        /// <summary>
        /// Subscribing and unsubscribing combine into the measurementDraggingStopped field, which
        /// OnMeasurementDraggingStopped reads to dispatch.
        /// </summary>
        public static event IntStringCallback MeasurementDraggingStopped
        {
            // Delegate combining keeps duplicates: adding the same handler twice puts it in the
            // list twice and it is called twice per raise, and one removal takes out only its last
            // occurrence.
            add { measurementDraggingStopped += value; }
            remove { measurementDraggingStopped -= value; }
        }

        /// <summary>
        /// NoInlining stops the JIT from inlining this method, so it always runs as its own stack
        /// frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void OnMeasurementDraggingStopped(int iIndex)
        {
            // With no subscribers the method returns at once, and GetLastMeasurementCategory is
            // never called.
            if (measurementDraggingStopped != null)
            {
                // This outer try covers the category query and GetInvocationList; an exception in
                // either ends the dispatch with no handler called and nothing reported.
                try
                {
                    //Get Category
                    StringBuilder sbCat = new StringBuilder(256);
                    // The category is read once, before any handler runs, so every subscriber gets
                    // the same text for this raise.
                    GetLastMeasurementCategory(sbCat);

                    // Taking the invocation list lets each handler be called inside its own try,
                    // where a plain multicast call would stop at the first handler that throws.
                    Delegate[] Delegates = measurementDraggingStopped.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // The argument array is matched to the delegate's parameters at run
                            // time, so it must stay in IntStringCallback's order (int index, then
                            // string category); a mismatch throws here and is caught for this
                            // handler only. An exception thrown inside a handler arrives wrapped
                            // in a TargetInvocationException.
                            d.DynamicInvoke(new object[] { iIndex, sbCat.ToString() });
                        }
                        catch (Exception e)
                        {
                            // Execution stops only when a debugger is attached; otherwise the
                            // exception is dropped and the loop goes on to the next handler.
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
            add { objectEditStarted += value; }
            remove { objectEditStarted -= value; }
        }

        /// <summary>
        /// Like every raise method here, it runs as its own frame because inlining is disabled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void OnObjectEditStarted(int iIndex)
        {
            // An empty event returns without touching the engine or allocating the builder.
            if (objectEditStarted != null)
            {
                try
                {
                    //Get Category
                    StringBuilder sbCat = new StringBuilder(256);
                    // The category comes from GetLastObjectCategory, not the measurement query, so
                    // it describes the most recent object rather than a measurement.
                    GetLastObjectCategory(sbCat);

                    // Handlers are called in the order they subscribed, each with the same index
                    // and category.
                    Delegate[] Delegates = objectEditStarted.GetInvocationList();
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




        public static event IntStringCallback ObjectEditStopped
        {
            // Handlers combine into objectEditStopped, separate from objectEditStarted, so
            // subscribing to one event does not subscribe to the other.
            add { objectEditStopped += value; }
            remove { objectEditStopped -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void OnObjectEditStopped(int iIndex)
        {
            // Dispatch is the same as OnObjectEditStarted, including the object category query.
            if (objectEditStopped != null)
            {
                try
                {
                    //Get Category
                    StringBuilder sbCat = new StringBuilder(256);
                    // Start and stop both read the last object's category, so the two events
                    // report it from the same engine query.
                    GetLastObjectCategory(sbCat);

                    Delegate[] Delegates = objectEditStopped.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // Arguments are index then category; the order must match
                            // IntStringCallback or every handler call fails and is swallowed.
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
        /// The pattern matches ObjectEditStarted, with subscribers stored in objectUpdated.
        /// </summary>
        public static event IntStringCallback ObjectUpdated
        {
            add { objectUpdated += value; }
            remove { objectUpdated -= value; }
        }

        /// <summary>
        /// This raise method is public, so code outside the class can fire ObjectUpdated directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void OnObjectUpdated(int iIndex)
        {
            if (objectUpdated != null)
            {
                try
                {
                    //Get Category
                    StringBuilder sbCat = new StringBuilder(256);
                    // The category is fetched before the invocation list, so a failure here means
                    // no handler runs for this update.
                    GetLastObjectCategory(sbCat);

                    Delegate[] Delegates = objectUpdated.GetInvocationList();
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
            // ObjectSelected uses EntititySelectedCallback, which takes a third value besides
            // index and category.
            add { objectSelected += value; }
            remove { objectSelected -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void OnObjectSelected(int iIndex, int iState)
        {
            // Subscribers stored in objectSelected are checked first, so an empty event skips the
            // category query.
            if (objectSelected != null)
            {
                try
                {
                    //Get Category
                    StringBuilder sbCat = new StringBuilder(256);
                    GetLastObjectCategory(sbCat);

                    Delegate[] Delegates = objectSelected.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // The state goes third, after the category, though the method receives
                            // it second; the array follows the delegate's parameter order, not the
                            // method's.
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
            add { featureSelected += value; }
            remove { featureSelected -= value; }
        }

        /// <summary>
        /// This method is private, so only code inside AlvoZoNET can raise FeatureSelected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnFeatureSelected(int iLayerIndex)
        {
            if (featureSelected != null)
            {
                try
                {
                    // The id, category and action builders each start with a capacity of 256
                    // characters and are filled by one engine query.
                    StringBuilder sbId = new StringBuilder(256);
                    StringBuilder sbCat = new StringBuilder(256);
                    StringBuilder sbAct = new StringBuilder(256);
                    // GetSelectedFeature fills all three builders and also returns a number, which
                    // is passed to handlers as the fourth argument.
                    int nId = GetSelectedFeature(sbId, sbCat, sbAct);

                    Delegate[] Delegates = featureSelected.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // Order is id, layer index, category, returned number, action; the
                            // layer index is the value this method received, not read from the
                            // engine.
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
            add { featureDoubleClick += value; }
            remove { featureDoubleClick -= value; }
        }

        /// <summary>
        /// Private like the other feature events, so only the class itself raises double clicks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnFeatureDoubleClick(int iLayerIndex)
        {
            if (featureDoubleClick != null)
            {
                try
                {
                    StringBuilder sbId = new StringBuilder(256);
                    StringBuilder sbCat = new StringBuilder(256);
                    StringBuilder sbAct = new StringBuilder(256);
                    // The return value of GetDoubleClickedFeature is ignored, so unlike
                    // FeatureSelected no numeric value reaches handlers.
                    GetDoubleClickedFeature(sbId, sbCat, sbAct);

                    Delegate[] Delegates = featureDoubleClick.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // Four arguments: id, layer index, category, action.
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
            add { featureLayerCreated += value; }
            remove { featureLayerCreated -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnFeatureLayerCreated(int iParam)
        {
            // Nothing is queried unless featureLayerCreated has subscribers.
            if (featureLayerCreated != null)
            {
                try
                {
                    StringBuilder sbId = new StringBuilder(256);
                    StringBuilder sbCat = new StringBuilder(256);
                    StringBuilder sbAct = new StringBuilder(256);
                    // The id, category and action come from the engine's created-layer query; the
                    // method's own parameter is passed unchanged.
                    GetCreatedFeatureLayer(sbId, sbCat, sbAct);

                    Delegate[] Delegates = featureLayerCreated.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // The received parameter goes last, after the three strings.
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
            add { featureLayerCreationFailed += value; }
            remove { featureLayerCreationFailed -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnFeatureLayerCreationFailed()
        {
            // The failure event fills its strings from the same query the created event uses.
            if (featureLayerCreationFailed != null)
            {
                try
                {
                    StringBuilder sbId = new StringBuilder(256);
                    StringBuilder sbCat = new StringBuilder(256);
                    StringBuilder sbAct = new StringBuilder(256);
                    // GetCreatedFeatureLayer is reused here, so handlers see whatever the engine
                    // reports for the layer it last tried to create.
                    GetCreatedFeatureLayer(sbId, sbCat, sbAct);

                    Delegate[] Delegates = featureLayerCreationFailed.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // Three strings and no numeric argument, matching
                            // FeatureLayerCreationFailedCallback.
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
            add { featureLayerRetrievalDone += value; }
            remove { featureLayerRetrievalDone -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnFeatureLayerRetrievalDone()
        {
            // No engine data is gathered for this event; only the subscriber check and loop
            // remain.
            if (featureLayerRetrievalDone != null)
            {
                try
                {
                    Delegate[] Delegates = featureLayerRetrievalDone.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // An empty array fits the parameterless SimpleVoidCallback; any other
                            // length would throw and be caught for that handler.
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
            add { featureLayersUpdated += value; }
            remove { featureLayersUpdated -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnFeatureLayersUpdated()
        {
            if (featureLayersUpdated != null)
            {
                try
                {
                    // Taking the list snapshot means a handler unsubscribing during dispatch does
                    // not change which handlers this raise calls.
                    Delegate[] Delegates = featureLayersUpdated.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // This has the same parameterless dispatch as
                            // FeatureLayerRetrievalDone, with subscribers stored in featureLayersUpdated.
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
            add { exportDone += value; }
            remove { exportDone -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnExportDone(int iDone, int iFailed, int iTotal, double dOffsetX, double dOffsetY, double dOffsetZ)
        {
            // Export results come in as parameters, so no engine query happens before dispatch.
            if (exportDone != null)
            {
                try
                {
                    Delegate[] Delegates = exportDone.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // The three counts and three offsets are passed through in the order
                            // received; each is boxed into the object array.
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
            add { exportProgress += value; }
            remove { exportProgress -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnExportProgress(int iDone, int iFailed, int iTotal, int iStage)
        {
            // Progress raises behave like ExportDone, with a stage value in place of the offsets.
            if (exportProgress != null)
            {
                try
                {
                    Delegate[] Delegates = exportProgress.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // Order is done, failed, total, stage, the same as the method's
                            // parameters.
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
            add { collisionProgress += value; }
            remove { collisionProgress -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnCollisionProgress(float fProgress)
        {
            // Progress arrives as a float parameter and is handed on unchanged.
            if (collisionProgress != null)
            {
                try
                {
                    Delegate[] Delegates = collisionProgress.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
                            // The float is boxed into a one-element array for DynamicInvoke.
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
            add { collisionDone += value; }
            remove { collisionDone -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void OnCollisionDone(int bRes)
        {
            // Completion passes on the single value it received, with no engine query.
            if (collisionDone != null)
            {
                try
                {
                    Delegate[] Delegates = collisionDone.GetInvocationList();
                    foreach (Delegate d in Delegates)
                    {
                        try
                        {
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
        /// Subscribing and unsubscribing combine into the streamingStarted field.
        /// </summary>
        public static event SimpleVoidCallback StreamingStarted
        {
            // Removing a handler that was never added leaves streamingStarted unchanged rather
            // than throwing.
            add { streamingStarted += value; }
            remove { streamingStarted -= value; }
        }
        
    }
}

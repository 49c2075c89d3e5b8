using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using log4net;
using AlvoZo.NET;
using Shared.Core.Common;

using AlvoZo.XML.Tools;

namespace AlvoZo.UI.Tools.RoadCondition
{
    /// <summary>Highlights road condition overlays.</summary>
    [ComVisible(false)]
    public class Highlighter
    {
        /// <summary>
        /// Parallel to _curOverlays: the highlight at index i always belongs to the overlay at
        /// index i, so every removal takes the same index out of both lists.
        /// </summary>
        private readonly List<OverlayHighlight> _curHightlights;
        private readonly List<Overlay> _curOverlays;
        private readonly RoadConditionForm _control;
        private bool IsControlPressed = false;

        /// <summary>
        /// The one emphasised section; _partSuperHighlight is the street part whose overlay it
        /// wraps, and the two are set and cleared together.
        /// </summary>
        private OverlaySuperHighlight _ovSuperHighlight;
        private StreetPart _partSuperHighlight;

        /// <summary>
        /// Counts blink ticks: odd ticks show, even ticks hide, and the tick after the eighth stops
        /// the timer.
        /// </summary>
        private int _iTimerBlink;
        /// <summary>
        /// System.Threading.Timer, so Blink runs on a thread-pool thread rather than the UI thread.
        /// </summary>
        private Timer _timerBlink;

        private readonly List<OverlayColorHighlight> _colorHighlight;

        /// <summary>Highlighter constructor.</summary>
        ///
        /// <param name="control">The control.</param>
        public Highlighter(RoadConditionForm control)
        {
            _colorHighlight = new List<OverlayColorHighlight>();
            _control = control;
            _curHightlights = new List<OverlayHighlight>();
            _curOverlays = new List<Overlay>();
            ShowParts = true;
        }

        /// <summary>Gets the runtime.</summary>
        ///
        /// <value>The runtime.</value>
        private ICityViewer _runtime
        {
            get { return _control.Runtime; }
        }

        /// <summary>Gets the super hightlight part.</summary>
        ///
        /// <value>The super hightlight part.</value>
        public StreetPart SuperHightlightPart
        {
            get { return _partSuperHighlight; }
        }

        /// <summary>The super hightlight.</summary>
        ///
        /// <value>The super hightlight.</value>
        public OverlaySuperHighlight SuperHightlight
        {
            get { return _ovSuperHighlight; }
        }

        /// <summary>Gets the selecteds.</summary>
        ///
        /// <value>The selecteds.</value>
        public ReadOnlyCollection<Overlay> Selected
        {
            get
            {
                // This wraps the live list rather than copying it, so later selection changes show
                // through a view a caller has kept.
                return new ReadOnlyCollection<Overlay>(_curOverlays);
            }
        }

        /// <summary>Gets the number of selecteds.</summary>
        ///
        /// <value>The number of selecteds.</value>
        public int SelectedCount
        {
            get
            {
                return _curOverlays.Count;
            }
        }

        /// <summary>The show parts.</summary>
        private bool _bShowParts;
        /// <summary>Gets or sets a value indicating whether the show parts.</summary>
        ///
        /// <value>true if show parts, false if not.</value>
        public bool ShowParts
        {
            get
            {
                return _bShowParts;
            }
            set
            {
                _bShowParts = value;
            }
        }

        /// <summary>The show only selected.</summary>
        private bool _bShowOnlySelected;

        /// <summary>Gets or sets a value indicating whether the show only selected.</summary>
        ///
        /// <value>true if show only selected, false if not.</value>
        public bool ShowOnlySelected
        {
            get
            {
                return _bShowOnlySelected;
            }
            set
            {
                _bShowOnlySelected = value;
            }
        }

        /// <summary>The hide done.</summary>
        private bool _bHideDone;

        /// <summary>Gets or sets a value indicating whether the hide done.</summary>
        ///
        /// <value>true if hide done, false if not.</value>
        public bool HideDone
        {
            get
            {
                return _bHideDone;
            }
            set
            {
                _bHideDone = value;
            }
        }

        /// <summary>Event queue for all listeners interested in
        /// HighlightModified events.</summary>
        public event EventHandler<EventArgs<ReadOnlyCollection<Overlay>>> HighlightModified;

        /// <summary>Query if ov list contains a specific overlay.</summary>
        ///
        /// <param name="list">The list.</param>
        /// <param name="ov">  The ov.</param>
        ///
        /// <returns>null if it fails, else.</returns>
        private static OverlayHighlight ContainsOverlay(IEnumerable<OverlayHighlight> list, Overlay ov)
        {
            // Returns the highlight wrapping ov, or null if there is none.
            foreach (OverlayHighlight o in list)
            {
                if (o.Overlay.Equals(ov))
                    return o;
            }
            return null;
        }

        /// <summary>Fire highlight modified event.</summary>
        private void FireHighlightModifiedEvent()
        {
            // The handler is copied first so a listener that unsubscribes between the check and
            // the call cannot cause a null invocation.
            EventHandler<EventArgs<ReadOnlyCollection<Overlay>>> evt = HighlightModified;
            if (evt != null)
            {
                // Listeners get a read-only view of the live selection, not a snapshot.
                evt(this, new EventArgs<ReadOnlyCollection<Overlay>>(new ReadOnlyCollection<Overlay>(_curOverlays)));
            }
        }

        /// <summary>Removes the highlights described by removes.</summary>
        ///
        /// <param name="removes">The removes.</param>
        public void RemoveHighlights(List<Overlay> removes)
        {
            Dictionary<int, string> dicUpdVis = new Dictionary<int, string>();

            // Changes are gathered in the dictionary and pushed to the layer in one
            // FinishUpdateOverlayVisible call.
            RemoveHighlights(removes, dicUpdVis);

            RoadConditionLayerTools.FinishUpdateOverlayVisible(dicUpdVis, _control._dataManager._factory, _control._dataManager.TheLayer);
        }

        /// <summary>Removes the highlights described by ov.</summary>
        ///
        /// <param name="removes">The removes.</param>
        /// <param name="updateVisibles">The dictionary of updated visibles.</param>
        public void RemoveHighlights(List<Overlay> removes, Dictionary<int, string> updateVisibles)
        {
            foreach (Overlay ov in removes)
            {
                // The index found in _curOverlays is also used for _curHightlights, which relies
                // on the two lists staying parallel.
                var index = _curOverlays.IndexOf(ov);
                if (index != -1)
                {
                    _curOverlays.RemoveAt(index);
                    _curHightlights[index].Dispose();
                    _curHightlights.RemoveAt(index);
                    // With ShowOnlySelected set, an overlay that leaves the selection also leaves
                    // the view.
                    if (ShowOnlySelected)
                        ov.SetVisible(false, updateVisibles);
                }
                // This is checked even when ov was not selected, because the emphasised overlay
                // need not be in the selection.
                if (_ovSuperHighlight != null && ov.Equals(_ovSuperHighlight.Overlay))
                {
                    ResetSuperHighlight(updateVisibles);
                }
            }
            // The event fires whenever the list is non-empty, even if none of its overlays were
            // selected.
            if (removes.Count > 0)
                FireHighlightModifiedEvent();
        }

        /// <summary>Removes the highlight described by ov.</summary>
        ///
        /// <param name="ov">The ov.</param>
        public void RemoveHighlight(Overlay ov)
        {
            Dictionary<int, string> dicUpdVis = new Dictionary<int, string>();

            RemoveHighlight(ov, dicUpdVis);

            RoadConditionLayerTools.FinishUpdateOverlayVisible(dicUpdVis, _control._dataManager._factory, _control._dataManager.TheLayer);
        }

        /// <summary>Removes the highlight described by ov.</summary>
        ///
        /// <param name="ov">The ov.</param>
        /// <param name="updateVisibles">The dictionary of updated visibles.</param>
        public void RemoveHighlight(Overlay ov, Dictionary<int, string> updateVisibles)
        {
            // A null overlay is ignored.
            if (ov != null)
            {
                var index = _curOverlays.IndexOf(ov);
                if (index != -1)
                {
                    _curOverlays.RemoveAt(index);
                    _curHightlights[index].Dispose();
                    _curHightlights.RemoveAt(index);
                    if (ShowOnlySelected)
                        ov.SetVisible(false, null);

                    // Here the event fires only when something was actually removed.
                    FireHighlightModifiedEvent();
                }

                if (_ovSuperHighlight != null && ov.Equals(_ovSuperHighlight.Overlay))
                {
                    ResetSuperHighlight(updateVisibles);
                }
            }
        }

        /// <summary>Sets the highlights.</summary>
        ///
        /// <param name="overlays">       The overlays.</param>
        /// <param name="updateVisibles">The dictionary of updated visibles.</param>
        public void SetHighlights(List<Overlay> overlays, Dictionary<int, string> updateVisibles)
        {

            // Removals are gathered first because _curOverlays cannot change while it is being
            // enumerated.
            List<Overlay> overlaysToRemove = new List<Overlay>();
            foreach (Overlay ov in _curOverlays)
            {
                if (!overlays.Contains(ov))
                {
                    overlaysToRemove.Add(ov);
                }
            }

            foreach (Overlay ovRemove in overlaysToRemove)
            {
                // The emphasis is reset before the entry is removed, so the part's visibility is
                // recomputed while it still counts as selected.
                if (_ovSuperHighlight != null && ovRemove.Equals(_ovSuperHighlight.Overlay))
                {
                    ResetSuperHighlight(updateVisibles);
                }
                int index = _curOverlays.IndexOf(ovRemove);
                // A part that is switched off has already left the selection with the emphasis.
                if (index == -1)
                    continue;
                _curOverlays.RemoveAt(index);
                _curHightlights[index].Dispose();
                _curHightlights.RemoveAt(index);
                if (ShowOnlySelected)
                    ovRemove.SetVisible(false, updateVisibles);
            }

            List<Overlay> overlaysToAdd = new List<Overlay>();
            foreach (Overlay ov in overlays)
            {
                if (!_curOverlays.Contains(ov))
                {
                    overlaysToAdd.Add(ov);
                }
            }

            // Only one event fires: AddHighLight raises it when there are additions, otherwise it
            // is raised here if anything was removed.
            if (overlaysToAdd.Count > 0)
            {
                AddHighLight(overlaysToAdd, false, updateVisibles);
            }
            else if (overlaysToRemove.Count > 0)
                FireHighlightModifiedEvent();
        }

        /// <summary>Resets the overlay visibility.</summary>
        public void ResetOverlayVisibility()
        {
            Dictionary<int, string> dicUpdVis = new Dictionary<int, string>();

            ResetOverlayVisibility(dicUpdVis);

            RoadConditionLayerTools.FinishUpdateOverlayVisible(dicUpdVis, _control._dataManager._factory, _control._dataManager.TheLayer);
        }

        /// <summary>Resets the overlay visibility.</summary>
        ///
        /// <param name="updateVisibles">The dictionary of updated visibles.</param>
        public void ResetOverlayVisibility(Dictionary<int, string> updateVisibles)
        {
            // Every known street part is re-evaluated, then the view is redrawn once.
            foreach (StreetPart part in _control._dataManager.Config._dicStreetParts.Values)
            {
                SetPartOverlayVisibility(part, updateVisibles);
            }
            _control.Runtime.Render();
        }

        /// <summary>Clears the highlights in this collection.</summary>
        public void ClearHighlights()
        {
            Dictionary<int, string> dicUpdVis = new Dictionary<int, string>();

            ClearHighlights(dicUpdVis);

            RoadConditionLayerTools.FinishUpdateOverlayVisible(dicUpdVis, _control._dataManager._factory, _control._dataManager.TheLayer);
        }

        /// <summary>Clears the highlights in this collection.</summary>
        ///
        /// <param name="updateVisibles">The dictionary of updated visibles.</param>
        public void ClearHighlights(Dictionary<int, string> updateVisibles)
        {
            foreach (OverlayHighlight ov in _curHightlights)
                ov.Dispose();

            // The emphasis is reset while _curHightlights still holds the disposed entries, so its
            // loop can still find the matching entry.
            ResetSuperHighlight(updateVisibles);
            _curOverlays.Clear();
            _curHightlights.Clear();
            // Cleared before visibility is recomputed, so every part falls back to the ShowParts
            // and HideDone rules.
            ShowOnlySelected = false;

            ResetOverlayVisibility(updateVisibles);

            FireHighlightModifiedEvent();
        }

        /// <summary>Reset super highlight.</summary>
        private void ResetSuperHighlight(Dictionary<int, string> updateVisibles)
        {
            if (_ovSuperHighlight != null)
            {
                OverlayHighlight oldOverlayHighlight = _ovSuperHighlight;
                StreetPart part = _partSuperHighlight;

                // Both are cleared before the part is re-evaluated; passing null as the super
                // overlay below makes the part count as an ordinary selected part, and a part
                // switched off leaves the selection without resetting the emphasis a second time.
                _partSuperHighlight = null;
                _ovSuperHighlight = null;
                foreach (OverlayHighlight oh in _curHightlights)
                {
                    if (Equals(oh.Overlay, oldOverlayHighlight.Overlay))
                    {
                        SetPartOverlayVisibility(part, null, updateVisibles);
                        // The selection highlight follows the overlay's visibility again now that
                        // the emphasis no longer covers it, unless the part left the selection.
                        if (oh.Overlay != null)
                            oh.Visible = oh.Overlay.Visible;
                        break;
                    }
                }
                oldOverlayHighlight.Dispose();

            }
        }

        /// <summary>Query if should overlay be visible.</summary>
        ///
        /// <param name="part">The part.</param>
        public bool ShouldOverlayBeVisible(StreetPart part)
        {
            return ShouldOverlayBeVisible(part, _ovSuperHighlight);
        }

        /// <summary>Query if should overlay be visible.</summary>
        ///
        /// <param name="part">          The part.</param>
        /// <param name="ovSuperHighlight">The highlighted overlay.</param>
        ///
        /// <returns>true if it succeeds, false if it fails.</returns>
        private bool ShouldOverlayBeVisible(StreetPart part, OverlaySuperHighlight ovSuperHighlight)
        {
            bool bShow = false;
            bool isSecVisible = part.Parent.Parent.Show;
            bool isRowVisible = part.Parent.Show;
            // With HideDone set, parts whose status is DONE are hidden even if they
            // are otherwise shown.
            bool isPartVisible = part.Show && (!HideDone || (part.Status != StreetPartWorkingStatus.DONE));
            // In show-only-selected mode a part appears only if it is emphasised or in the
            // selection; in both modes ShowParts must also be set.
            if (ShowOnlySelected)
                bShow = ShowParts && isPartVisible && (((Overlay)part.Overlay).Equals(ovSuperHighlight) || _curOverlays.Contains(((Overlay)part.Overlay)));
            else
                bShow = ShowParts && isPartVisible;

            return bShow;
        }

        /// <summary>Sets a part overlay visibility.</summary>
        ///
        /// <param name="part">The part.</param>
        /// <param name="updateVisibles">The dictionary of updated visibles.</param>
        public void SetPartOverlayVisibility(StreetPart part, Dictionary<int, string> updateVisibles)
        {
            SetPartOverlayVisibility(part, _ovSuperHighlight, updateVisibles);
        }

        /// <summary>Sets a part overlay visibility.</summary>
        ///
        /// <param name="part">          The part.</param>
        /// <param name="ovSuperOverlay">The highlighted overlay.</param>
        /// <param name="updateVisibles">The dictionary of updated visibles.</param>
        private void SetPartOverlayVisibility(StreetPart part, OverlaySuperHighlight ovSuperOverlay, Dictionary<int, string> updateVisibles)
        {
            if (part == null)
                return;
            bool bShow = ShouldOverlayBeVisible(part, ovSuperOverlay);
            ((Overlay)part.Overlay).SetVisible(bShow, updateVisibles);
            // The result is read back from the overlay, not taken from bShow.
            if (((Overlay)part.Overlay).Visible)
            {
                // The emphasised overlay keeps its own look, so its selection highlight is not
                // turned back on.
                if (ovSuperOverlay == null || !part.Overlay.Equals(ovSuperOverlay.Overlay))
                    foreach (OverlayHighlight oh in _curHightlights)
                    {
                        if (oh.Overlay.Equals(part.Overlay))
                            oh.Visible = true;
                    }
            }
            // A part that is switched off also leaves the selection.
            if (!part.Show)
            {
                RemoveHighlight(((Overlay)part.Overlay), updateVisibles);
            }
        }

        /// <summary>Sets a super highlight.</summary>
        ///
        /// <param name="partSuper">The part super highlight.</param>
        /// <param name="updateVisibles">Updated visibles list. </param>
        public void SetSuperHighlight(StreetPart partSuper, Dictionary<int, string> updateVisibles = null)
        {
            // Any colour highlights are dropped on every call, even when the emphasised part does
            // not change.
            RemoveAllColorHighlights();

            // Emphasising the part that is already emphasised does nothing more.
            if (partSuper != _partSuperHighlight)
            {
                // The layer update is flushed here only if this method made the dictionary; a
                // caller who passes one flushes it itself.
                bool bFinish = updateVisibles == null;
                if (updateVisibles == null)
                    updateVisibles = new Dictionary<int, string>();

                ResetSuperHighlight(updateVisibles);
                _partSuperHighlight = partSuper;
                // partSuper must not be null here, since its Overlay is read.
                _ovSuperHighlight = new OverlaySuperHighlight(this, ((Overlay)partSuper.Overlay));

                if (bFinish)
                    RoadConditionLayerTools.FinishUpdateOverlayVisible(updateVisibles, _control._dataManager._factory, _control._dataManager.TheLayer);

                _runtime.Render();
            }
        }

        /// <summary>Adds a high light to 'ov'.</summary>
        ///
        /// <param name="ov">            The ov.</param>
        /// <param name="bBlink">        true to blink.</param>
        /// <param name="updateVisibles">The dictionary of updated visibles.</param>
        public void AddHighLight(Overlay ov, bool bBlink, Dictionary<int, string> updateVisibles = null)
        {
            // A new list is built because the worker below removes entries from the list it
            // receives.
            AddHighLight(new List<Overlay>() { ov }, bBlink, updateVisibles);
        }

        /// <summary>Adds the high light.</summary>
        ///
        /// <param name="listOv">The list ov.</param>
        /// <param name="bBlink">true to blink.</param>
        /// <param name="updateVisibles">The dictionary of updated visibles.</param>
        public void AddHighLightFake(List<Overlay> listOv, bool bBlink, Dictionary<int, string> updateVisibles = null)
        {
            AddHighLight(listOv, true, bBlink, updateVisibles);
        }

        /// <summary>Adds a high light.</summary>
        ///
        /// <param name="listOv">The list ov.</param>
        /// <param name="bBlink">Indicates that overlay should blink.</param>
        /// <param name="updateVisibles">The dictionary of updated visibles.</param>
        public void AddHighLight(List<Overlay> listOv, bool bBlink, Dictionary<int, string> updateVisibles = null)
        {
            AddHighLight(listOv, true, bBlink, updateVisibles);
        }

        /// <summary>Blinks a list of overlays.</summary>
        ///
        /// <param name="listOv">        The list ov.</param>
        /// <param name="updateVisibles">The dictionary of updated visibles.</param>
        public void Blink(List<Overlay> listOv, Dictionary<int, string> updateVisibles = null)
        {
            // Blink adds nothing to the selection: the highlights are made only to flash and are
            // disposed when the blink ends.
            AddHighLight(listOv, false, true, updateVisibles);
        }

        /// <summary>Adds a color highlight to 'ov'.</summary>
        ///
        /// <param name="ov">The group material.</param>
        public void AddColorHighlights(Overlay ov)
        {
            _colorHighlight.Add(new OverlayColorHighlight(this, ov));
        }

        /// <summary>Removes all color highlights.</summary>
        public void RemoveAllColorHighlights()
        {
            foreach (OverlayColorHighlight color in _colorHighlight)
            {
                color.Dispose();
            }
            _colorHighlight.Clear();
        }

        /// <summary>Adds a high light.</summary>
        ///
        /// <param name="listOv">        The list ov.</param>
        /// <param name="bAdd">          true to add.</param>
        /// <param name="bBlink">        true to blink.</param>
        /// <param name="updateVisibles">The dictionary of updated visibles.</param>
        private void AddHighLight(List<Overlay> listOv, bool bAdd, bool bBlink, Dictionary<int, string> updateVisibles = null)
        {
            // Colour highlights are cleared on every call to this method.
            RemoveAllColorHighlights();

            // As in SetSuperHighlight, the flush is done here only when the caller passed no
            // dictionary.
            bool bFinish = updateVisibles == null;
            if (updateVisibles == null)
                updateVisibles = new Dictionary<int, string>();

            List<OverlayHighlight> listAdd = bBlink ? new List<OverlayHighlight>(listOv.Count) : null;
            List<Overlay> listTemp = new List<Overlay>();
            if (_curHightlights.Count > 0)
            {
                // Overlays that are already highlighted are taken out of listOv, which is the
                // caller's list; with blinking on, their existing highlights still blink.
                foreach (Overlay ov in listOv)
                {
                    // if alreay exists. do nothing.
                    foreach (OverlayHighlight oh in _curHightlights)
                    {
                        if ((oh.Overlay.Equals(ov)))
                        {
                            if (bBlink)
                                listAdd.Add(oh);
                            listTemp.Add(ov);
                        }
                    }
                }
                foreach (Overlay ov in listTemp)
                    listOv.Remove(ov);
            }

            // If every overlay was already highlighted, the selection and the emphasised part stay
            // as they are.
            if (listOv.Count > 0)
            {
                foreach (Overlay ov in listOv)
                {
                    // if not, add it to cur list.
                    OverlayHighlight ohNew = new OverlayHighlight(this, ov, true);
                    if (bBlink)
                        listAdd.Add(ohNew);
                    // With bAdd false, the new highlight exists only for the blink and is never
                    // put in the parallel lists.
                    if (bAdd || listTemp.Contains(ohNew.Overlay))
                    {
                        _curHightlights.Add(ohNew);
                        _curOverlays.Add(ohNew.Overlay);
                        bAdd = true;
                    }
                }

                ResetOverlayVisibility(updateVisibles);
                // only set last one as supperhighlight.
                SetSuperHighlight(listOv[listOv.Count - 1].Tag.Part, updateVisibles);

                if (bAdd)
                    FireHighlightModifiedEvent();
                if (bFinish)
                    RoadConditionLayerTools.FinishUpdateOverlayVisible(updateVisibles, _control._dataManager._factory, _control._dataManager.TheLayer);

            }
            RoadConditionLayerTools.FinishUpdateOverlayVisible(updateVisibles, _control._dataManager._factory, _control._dataManager.TheLayer);
            if (bBlink && listAdd.Count > 0)
            {
                // An earlier blink still running is stopped before the new one starts, so two
                // timers never toggle highlights at the same time.
                Timer timerRef = _timerBlink;
                if (timerRef != null)
                {
                    lock (timerRef)
                    {
                        if (_timerBlink != null)
                            timerRef.Dispose();
                        _timerBlink = null;
                    }
                }
                // With a 200 ms period, the ticks are: 1, 3, 5 and 7 show; 2, 4, 6 and 8 hide;
                // tick 9 stops the timer. The whole blink takes about 1.8 s.
                _iTimerBlink = 0;
                // The timer gets its own copy of listAdd, and the first tick runs at once.
                _timerBlink = new Timer(Blink, new List<OverlayHighlight>(listAdd), 0, 200);
            }
        }

        /// <summary>Fires the timer for highlight effects.</summary>
        ///
        /// <param name="state">Current state.</param>
        private void Blink(object state)
        {
            try
            {
                Timer timerRef = _timerBlink;
                var listAdd = state as List<OverlayHighlight>;
                // The counter is read and then incremented, so eight toggling ticks pass before
                // the else branch runs.
                if (listAdd != null && listAdd.Count > 0 && _iTimerBlink++ < 8)
                {
                    // The list is copied before it is iterated because this runs on a timer
                    // thread.
                    listAdd = new List<OverlayHighlight>(listAdd);
                    bool bShow = (_iTimerBlink % 2 == 1);
                    foreach (OverlayHighlight oh in listAdd)
                    {
                        oh.Visible = bShow;
                    }
                }
                else if (timerRef != null)
                {
                    // The lock on the timer object is also taken in AddHighLight, so only one of
                    // them disposes the timer and clears the field.
                    lock (timerRef)
                    {
                        if (_timerBlink != null)
                            timerRef.Dispose();
                        _timerBlink = null;
                    }

                    if (listAdd != null)
                    {
                        listAdd = new List<OverlayHighlight>(listAdd);

                        foreach (OverlayHighlight oh in listAdd)
                        {
                            // Each part's normal visibility is restored; highlights that are not
                            // in the selection existed only for the blink and are disposed.
                            SetPartOverlayVisibility(oh.Overlay.Tag.Part, null);
                            if (!_curHightlights.Contains(oh))
                                oh.Dispose();
                        }
                        listAdd.Clear();
                    }
                }
                _runtime.Render();
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged rather than rethrown, since an exception on a timer thread
                // would otherwise end the process.
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            }
        }

        /// <summary>Executes the logged in action.</summary>
        public void OnLoggedIn()
        {
            ResetOverlayVisibility();
        }

        /// <summary>Executes the logged out action.</summary>
        public void OnLoggedOut()
        {
            _curOverlays.Clear();
            _curHightlights.Clear();
            if (_ovSuperHighlight != null)
                _ovSuperHighlight.Dispose();
            FireHighlightModifiedEvent();
            _partSuperHighlight = null;
            _ovSuperHighlight = null;
        }

        /// <summary>Executes the render control click action.</summary>
        ///
        /// <param name="sender">Source of the event.</param>
        /// <param name="eventArgs">Event information.</param>
        private void RenderControlOnClick(object sender, EventArgs eventArgs)
        {
            RemoveAllColorHighlights();
        }

        /// <summary>Executes the closed action.</summary>
        ///
        /// <param name="sender">Source of the event.</param>
        /// <param name="eventArgs">Event information.</param>
        private void ParentOnClosed(object sender, EventArgs eventArgs)
        {
            _curHightlights.Clear();
            _curOverlays.Clear();
        }

        /// <summary>Executes the render control mouse double click
        /// action.</summary>
        ///
        /// <param name="strId">   Identifier for the string.</param>
        /// <param name="iLayerIndex">The feature layer index.</param>
        public void OnRenderControlMouseDoubleClick(string strId, int iLayerIndex, string strCategory, string strAction)
        {
            try
            {
                // Only double clicks on features count, and only after login.
                if (!strCategory.StartsWith(RoadConditionLayerTools.FeatureLayerCategory) || !_control.LoggedIn)
                    return;
                var layerRoadCondition = _control._tab1.GetFeatureLayerByIndex(iLayerIndex);
                if (layerRoadCondition != null)
                {
                    bool bAdd = false;
                    StreetPart part = null;
                    // strId must be an integer; a parse failure ends up in the catch below.
                    if (!_control.SettingsRoadCondition._dicStreetParts.TryGetValue(int.Parse(strId), out part))
                    {
                        // A section that is not known yet is created, and the tabs that list
                        // sections are refreshed to show it.
                        part = _control._dataManager.InsertNewPart(layerRoadCondition, int.Parse(strId));
                        if (part != null)
                        {
                            _control._tab2.FillGridView();

                            if (_control._tab3.CurrentSection != null)
                                _control._tab3.RefreshGridView(_control._tab3.CurrentSection.Parent);

                            if (_control._tab4.CurrentSection != null)
                                _control._tab4.RefreshGridView(_control._tab4.CurrentSection);
                        }
                    }

                    if (part != null)
                    {
                        bAdd = true;
                        Overlay ov = ((Overlay)part.Overlay);
                        OverlayHighlight oh = ContainsOverlay(_curHightlights, ov);


                        bool bMultiSelect = false;  // the option was deactivated due to high probability of accidental selection
                        if (oh != null && bMultiSelect)
                        {
                            _curOverlays.Remove(oh.Overlay);
                            _curHightlights.Remove(oh);
                            oh.Dispose();
                        }
                        else
                        {

                            // While bMultiSelect is false this block is skipped, so a double click
                            // adds to the current selection instead of replacing it.
                            if (bMultiSelect)
                            if (!IsControlPressed && _curHightlights.Count > 0)
                            {
                                    foreach (var ohh in _curHightlights)
                                    {
                                        ohh.Dispose();
                                    }
                                    _curOverlays.Clear();
                                    _curHightlights.Clear();
                                }

                            // The public overload passes bAdd as true, so the clicked overlay
                            // joins the selection and becomes the emphasised part.
                            AddHighLight(ov, false);
                            SetSuperHighlight(ov.Tag.Part as StreetPart);
                        }

                        FireHighlightModifiedEvent();
                        _runtime.Render();
                    }
                }
            }
            catch (System.Exception ex)
            {
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);

                // Execution stops in the debugger only when one is attached; otherwise the
                // exception is just logged.
                if (Debugger.IsAttached)
                    Debugger.Break();
            }

        }

    }

    /// <summary>Overlay highlight.</summary>
    public class OverlayHighlight
    {
        protected Highlighter _parent;
        private Overlay _ov;
        private bool _visible;


        /// <summary>Overlay highlight constructor.</summary>
        ///
        /// <param name="highlighter">The highlighter.</param>
        /// <param name="ov">         The overlay.</param>
        /// <param name="bSelect">    true to select.</param>
        public OverlayHighlight(Highlighter highlighter, Overlay ov, bool bSelect)
        {
            _parent = highlighter;
            Overlay = ov;
            _visible = bSelect;
            // A highlight made selected marks its feature as selected in the 3D view straight
            // away.
            if (bSelect && ov != null)
                AlvoZoNET.SetFeatureSelected(ov.Tag.Part.Layer.LayerId, RoadConditionLayerTools.FeatureLayerCategory, ov.Tag.Part.Name, 1);
        }

        /// <summary>Gets or sets the overlay.</summary>
        ///
        /// <value>The overlay.</value>
        public Overlay Overlay
        {
            get { return _ov; }
            protected set { _ov = value; }
        }

        /// <summary>Gets or sets a value indicating whether this object
        /// is visible.</summary>
        ///
        /// <value>true if visible, false if not.</value>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                // The 3D view is called only when the state really changes and an overlay is
                // attached.
                if (_visible != value && Overlay != null)
                {
                    // Hiding clears the whole selection group 1, not just this feature.
                    if (!value)
                        AlvoZoNET.ClearFeatureSelection(1);
                    else
                        AlvoZoNET.SetFeatureSelected(Overlay.Tag.Part.Layer.LayerId, RoadConditionLayerTools.FeatureLayerCategory, Overlay.Tag.Part.Name, value ? 1 : 0);
                }
                _visible = value;
            }
        }

        /// <summary>Releases the resources used by this object.</summary>
        public virtual void Dispose()
        {
            // Disposing deselects the feature and detaches the overlay, so later Visible sets no
            // longer reach the 3D view.
            if (Overlay != null)
                AlvoZoNET.SetFeatureSelected(Overlay.Tag.Part.Layer.LayerId, RoadConditionLayerTools.FeatureLayerCategory, Overlay.Tag.Part.Name, 0);

            Overlay = null;
        }
    }

    public class OverlayColorHighlight : OverlaySuperHighlight
    {
        /// <summary>
        /// Outlines the overlay in the colour highlight category, on top of the visible overlay.
        /// </summary>
        public OverlayColorHighlight(Highlighter highlighter, Overlay ov)
            : base(highlighter, ov, "RoadConditionColorHighlight", false)
        {
        }

        public override void Dispose()
        {
            // The overlay is detached before base.Dispose runs, so the base class makes no
            // feature-deselect call for it.
            Overlay = null;
            base.Dispose();
        }
    }
}

/*
 * Abstract contract for a disposable set of input sources of type T, kept in lists under integer
 * keys, with an event that announces each new source together with its key and a geometry tester
 * for the input region.
 */
using System;
using System.Collections.Generic;
using AlvoZo.PANOProcess.Utils;
using Shared.Core.Common;

namespace AlvoZo.PANOProcess {
    public abstract class InputSourceCollection<T> : IDisposable {
        public abstract event EventHandler<EventArgs<Pair<int,T>>> OnNewInputSource;
        public abstract IDictionary<int, List<T>> InputFiles { get; }
        public abstract GeometryDisjointTester InputRegion { get; set; }

        public abstract void Dispose();
    }
}

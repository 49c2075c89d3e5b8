/*
 * Abstract disposable holder for input sources of type T, the path they came from and a vertex
 * offset used to translate coordinates.
 */
using System;
using Shared.Geo.Interfaces;

namespace AlvoZo.PANOProcess {

    public abstract class InputSourcesDescriptor<T> : IDisposable {
        public IVertex CoordinateTranslationOffset { get; set; }
        public T InputSources { get; protected set; }
        public string InputPath { get; protected set; }

        public abstract void Dispose();
    }
}

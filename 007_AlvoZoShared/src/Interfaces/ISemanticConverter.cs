/*
 * Declares a queued stream converter: callers enqueue output and input stream pairs with a source
 * type and tag, start or stop processing, and get results from an event or the latest-result
 * getter.
 */
using System;
using System.IO;
using AlvoZo.Shared.Classes;
using Shared.Geo.Interfaces;

namespace AlvoZo.Shared.Interfaces
{
    public interface ISemanticConverter
    {
        string InPasswort
        { set; }
        string OutPasswort
        { set; }
        decimal MaximalDelta
        { get; set; }

        event EventHandler<SemanticProcessArgs> onEntryReady;
        void AddConvertQueue(Stream output, Stream input, SemanticType inType, object tag);
        void StartConvert();
        void StopConvert();
        void WaitUntilQueueLower(int u);
        SemanticProcessArgs getLatestResult();
        SemanticProcessArgs convertBuilding(Stream OutputStream, Stream InputStream, SemanticType InType);
    }
}

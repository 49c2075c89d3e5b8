/*
 * Declares a consumer that says whether semantic and binary semantic output are enabled and
 * receives parsed semantics.
 */
namespace AlvoZo.Shared.Interfaces
{
    public interface ISemanticReceiver
    {
        bool SemanticEnabled { get; }
        bool BinarySemanticEnabled { get; }
        void OnSemanticParsed(ISemantic semantic);
        void WaitUntilSemanticIsWritten();
        void OnSemanticReady ();
    }
}

/*
 * Declares a semantic object that writes itself to a stream, reporting warnings, and reloads from
 * a stream given its ID and type.
 */
using System.Collections.Generic;
using AlvoZo.Shared.Classes;

namespace AlvoZo.Shared.Interfaces
{
        
    public interface ISemantic
    {
        void SerializeToStream(System.IO.Stream stream, out List<Warning> occuredWarnings);
        void SerializeFromStream(System.IO.Stream input, string id, SemanticType type);
		SemanticType GetSemanticType();
        string GetID();
	}
}

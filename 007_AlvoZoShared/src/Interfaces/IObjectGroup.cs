/*
 * Declares a group of surfaces with an ID, a type and attributes returned as out parameters, plus
 * enums naming city object kinds and semantic formats.
 */
using System.Collections.Generic;
using Shared.Core;

namespace AlvoZo.Shared.Interfaces
{
  public interface IObjectGroup
    {
        string GetID();
        string GetGroupType();
        void GetAttributes(out decimal[] min_max__X_Y_Z
            , out global::Shared.Geo.Interfaces.IVertex refPoint
            , out object link
            , out object[] semanticAttributes);

        List<global::Shared.Geo.Interfaces.ISurface> Surfaces { get; } 
  }

    public enum CityObjectType {
        Unknown
      , Building
      , CityFurniture
      , Water
    }
    
    public enum SemanticType
    {
        UNKNOWN,
        CityGML,
        ZippyGML,
		ZippyGMLsec,
		CityGMLbinary,
        /// <summary>
        /// Global is fixed at 255, apart from the sequential values 0 to 4.
        /// </summary>
        Global = 255
    }


}

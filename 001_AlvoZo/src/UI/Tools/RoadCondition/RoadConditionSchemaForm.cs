/*
 * Adapts the generic layer property and schema forms to the road-condition layer. The properties
 * form drops the export and colour-mapping tabs and locks the label attribute. The schema form
 * hides the measure and timestamp rows and can hide the close box. When the base form gives a
 * field no function, the schema form maps the road wrapper's configured street attributes to fixed
 * function names, and it hides columns that the road tools reserve for street parts.
 */
using AlvoZo.UI.Tools.VectorData;
using AlvoZo.XML.Tools;
using static AlvoZo.XML.Tools.RoadConditionSettings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AlvoZo.UI.Tools.RoadCondition
{
    public class RoadLayerPropertiesForm : LayerPropertiesForm
    {
        #region Constructor

        /// <summary>
        /// The tabs are removed only after the base constructor has built them and added them to
        /// the tab control.
        /// </summary>
        public RoadLayerPropertiesForm(int iLayerIndex, IDataSettingsShared wrapper, List<(string,string)> listAttributes, string strCategoryName) : base(iLayerIndex, wrapper, listAttributes, strCategoryName)
        {
            _ctrlTabs.TabPages.Remove(_tabExport);
            _ctrlTabs.TabPages.Remove(_tabColorMappings);
            _comboLabelAttribute.Enabled = false;
        }
        #endregion
    }

    public class RoadLayerSchemaForm : LayerSchemaForm
    {
        protected LayerWrapper _wrapperRoad;

        public bool AllowCancel { get; set; }

        /// <summary>
        /// Passing false for bAllowCancel hides the close box; the AllowCancel property is not set
        /// from this parameter.
        /// </summary>
        public RoadLayerSchemaForm(LayerWrapper wrapper, bool bAllowCancel = true) : base(wrapper)
        {
            _wrapperRoad = wrapper;
            _checkMeasureAttribute.Visible = _labelMeasureAttribute.Visible = false;
            _checkTimestampAttribute.Visible = _labelTimestampAttribute.Visible = false;
            if (!bAllowCancel)
            {
                CloseBox = false;
            }
        }
        #region Properties

        /// <summary>
        /// A function from the base form always wins, and only a null or empty one falls through to
        /// the road attributes. These are checked in order, so the first match decides. For
        /// example, a field whose name equals StreetKeyAttribute gets street_id, and a field that
        /// matches none keeps the base value.
        /// </summary>
        protected override string GetFieldFunction(AlvoZo.XML.Tools.VectorDataSettings.FieldWrapper field)
        {
            string function = base.GetFieldFunction(field);
            if (string.IsNullOrEmpty(function))
            {
                if (_wrapperRoad.StreetKeyAttribute == field.Name)
                {
                    function = "street_id";
                }
                else if (_wrapperRoad.StreetNameAttribute == field.Name)
                {
                    function = "STRASSE";
                }
                else if (_wrapperRoad.StreetSectionAttribute == field.Name)
                {
                    function = "ABSCHNITT";
                }
                else if (_wrapperRoad.OldConditionAttribute == field.Name)
                {
                    function = "ist_zustand";
                }
                else if (_wrapperRoad.RenovatedAttribute == field.Name)
                {
                    function = "saniert";
                }
            }
            return function;
        }

        /// <summary>
        /// Skips a column when the base form skips it or when it is one of the street-part column
        /// names listed by RoadConditionLayerTools.
        /// </summary>
        protected override bool SkipColumnName(string column)
        {
            bool bSkip = base.SkipColumnName(column);
            if (!bSkip)
            {
                bSkip = RoadConditionLayerTools.AllStreetPartColumnNames.Contains(column);
            }
            return bSkip;
        }
        #endregion
    }

}

/*
 * Two nested holders each pair an item with a caption and a settable Import flag. The item,
 * caption and optional category are fixed at construction, and only Import can change afterwards.
 * ObjectImportWrapper holds any object, while PhotoImportWrapper keeps just an integer id.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using log4net;

namespace AlvoZo.UI.Forms
{
  internal partial class ProjectImportForm : global::Shared.UI.Forms.TemplateDialogForm
  {
    #region types

    private class ObjectImportWrapper
    {
      /// <summary>
      /// Import starts false until something sets it.
      /// </summary>
      public bool Import { get; set; }
      public string Caption => _strCaption;
      public string Category => _strCategory;
      public object Object => _object;

      /// <summary>
      /// When strCategory is omitted, Category returns null.
      /// </summary>
      public ObjectImportWrapper(object obj, string strCaption, string strCategory = null)
      {
        _object = obj;
        _strCaption = strCaption;
        _strCategory = strCategory;
      }

      #region members

      private readonly object _object;
      private readonly string _strCaption;
      private readonly string _strCategory;

      #endregion
    }

    private class PhotoImportWrapper
    {
      public bool Import { get; set; }
      /// <summary>
      /// Only the integer key is stored here, not the photo it refers to.
      /// </summary>
      public int Id => _iId;
      public string Caption => _strCaption;

      internal PhotoImportWrapper(int iId, string strCaption)
      {
        _iId      = iId;
        _strCaption = strCaption;
      }

      #region members

      private readonly int _iId;
      private readonly string _strCaption;

      #endregion
    }
    #endregion
  }
}

/*
 * Gives COM-visible ribbon handlers a base class in which only the ribbon descriptor, click
 * handling and labels must be supplied. Every other callback has a default: controls are visible,
 * enabled, large and unset, and they show both label and image. Tips and edit text are empty, item
 * counts and sizes are zero, and item labels, images and arrays are null. Callbacks with out
 * parameters assign every one of them, handing back new elements whose ID is empty.
 */
using System;
using Oracle.SmartView.Interop.SVRC;
using stdole;

namespace Oracle.SmartView.SDMExtension.Handler
{
	/// <summary>
	/// Extension points Ribbon Handler, implements ISVRibbonHandler and ISVRibbonHandler2.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public abstract class DefaultRibbonHandlerImpl : ISVRibbonHandler2, ISVRibbonHandler
	{
		public abstract void GetRibbonDescriptor(out RibbonGroup[] groups, out RibbonItem[] items);
		public abstract void OnClick(String id, bool fIsSet);
		public abstract String GetLabel(String id);
		//Optional methods
		public virtual void OnItemClick(String id, int index)
		{
		}
		/// <summary>
		/// Subclasses override these per id; the base gives the same answer for any id.
		/// </summary>
		public virtual bool IsVisible(String id)
		{
			return true;
		}
		public virtual bool IsEnabled(String id)
		{
			return true;
		}
		public virtual bool IsLarge(String id)
		{
			return true;
		}
		public virtual bool IsSet(String id)
		{
			return false;
		}
		public virtual bool GetShowLabel(String id)
		{
			return true;
		}
		public virtual bool GetShowImage(String id)
		{
			return true;
		}
		public virtual String GetKeyTip(String id)
		{
			return String.Empty;
		}
		public virtual String GetScreenTip(String id)
		{
			return String.Empty;
		}
		public virtual String GetSuperTip(String id)
		{
			return String.Empty;
		}
		public virtual void TextChanged(String ID, ref String text)
		{
		}
		public virtual void SelectionChanged(String ID, ref String selectedID, int selectedIndex)
		{
		}
		public virtual String GetEditBoxText(String ID)
		{
			return String.Empty;
		}
		/// <summary>
		/// C# requires the out parameters to be set before returning, so a new element with an
		/// empty ID is created and the item array is left null.
		/// </summary>
		public virtual void GetComboBox(String id, out RibbonDropDown cb, out RibbonDropDownItem[] items)
		{
			cb = new RibbonDropDown();
			cb.ID = string.Empty;
			items = null;
		}
		public virtual void GetDropDown(String id, out RibbonDropDown cb, out RibbonDropDownItem[] items)
		{
			cb = new RibbonDropDown();
			cb.ID = string.Empty;
			items = null;
		}
		public virtual void GetSplitButton(String id, out RibbonElement sb, out RibbonMenuItem[] items)
		{
			sb = new RibbonElement();
			sb.ID = string.Empty;
			items = null;
		}
		/// <summary>
		/// Both the group and its button are returned as new elements with empty IDs.
		/// </summary>
		public virtual void GetGroupButton(String id, out RibbonGroupButton groupbutton, out RibbonElement button)
		{
			groupbutton = new RibbonGroupButton();
			groupbutton.ID = string.Empty;
			button = new RibbonElement();
			button.ID = string.Empty;
		}
		public virtual stdole.IPictureDisp GetImage(String id)
		{
			return null;
		}
		/// <summary>
		/// A count of zero matches the null results of the per-item getters that follow.
		/// </summary>
		public virtual int GetItemCount(String ID)
		{
			return 0;
		}
		public virtual String GetItemLabel(String ID, int item)
		{
			return null;
		}
		public virtual String GetItemScreentip(String ID, int item)
		{
			return null;
		}
		public virtual String GetItemSupertip(String ID, int item)
		{
			return null;
		}
		public virtual stdole.IPictureDisp GetItemImage(String ID, int item)
		{
			return null;
		}
		public virtual int GetItemWidth(String ID)
		{
			return 0;
		}
		public virtual int GetItemHeight(String ID)
		{
			return 0;
		}
		public virtual void GetSubContent(String id, out RibbonMenuItem[] items)
		{
			items = null;
		}
		public virtual void GetMenuButton(string id, out RibbonElement mb, out RibbonMenuItem[] items)
		{
			// Unlike the other element-returning defaults, this one also sets the Label to empty.
			mb = new RibbonElement();
			mb.ID = string.Empty;
			mb.Label = string.Empty;
			items = null;
		}
	}
}

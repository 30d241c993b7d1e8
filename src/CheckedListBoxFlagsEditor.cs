using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
			

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// Drop-down editor that edits a flags enum with a CheckedListBox.
	/// </summary>
	internal class CheckedListBoxFlagsEditor : UITypeEditor
	{
		private IWindowsFormsEditorService m_edSvc;
		private CheckedListBox m_checkedListBox;
		private System.Type m_enumType;
		/// <summary>
		/// This is set on the first click inside the list and cleared for each new list, so
		/// LostFocus is hooked at most once per list.
		/// </summary>
		private bool m_handleLostfocus = false;

		public override object EditValue(ITypeDescriptorContext context,  
			IServiceProvider provider, object value)
		{
			// validate params.
			if(context == null || context.Instance == null || 
				provider == null)
				return value;

			// access the IWindowsFormsEditorService object.
			m_edSvc = (IWindowsFormsEditorService)
				provider.GetService(typeof(IWindowsFormsEditorService));
			// Without the editor service no drop-down can be shown, so the value is returned
			// unchanged.
			if(m_edSvc == null)
				return value;

			// create a CheckedListBox and populate it with all of the flags of
			// associated with the passed in value.
			m_checkedListBox = new CheckedListBox();
			m_handleLostfocus = false;

			// assign the CheckedListBox a border and a checkbox control.
			m_checkedListBox.BorderStyle = BorderStyle.FixedSingle;
			// A single click toggles an item, rather than one click to select and a second to
			// check.
			m_checkedListBox.CheckOnClick = true;
			m_checkedListBox.MouseDown += new MouseEventHandler(OnMouseDown);
			m_checkedListBox.ItemCheck += new ItemCheckEventHandler(OnItemCheck);

			// convert the value to an Int32. this only works for enum where its
			// underlaying type is of type Int32.
			Int32 flags = (Int32) Convert.ChangeType(value, typeof(Int32));

			// obtain the PropertyDescriptor.PropertyType.
			m_enumType = context.PropertyDescriptor.PropertyType;
			object enumValue;
			// An entry counts as set only when all of its bits are in the value. For example, with
			// flags 6, entry 2 is checked and entry 3 is not. An entry whose value is 0 is always
			// checked.
			bool flagIsSet;


			// obtain a list of strings containing the names of constants defined in the
			// specified Type.
			foreach(string str in Enum.GetNames(m_enumType))
			{
				// covert the string to its enum representation.
				enumValue = Enum.Parse(m_enumType, str);

				// if the bit is set in the underlaying flags then this entry should be
				// checked in the CheckedListBox
				flagIsSet = (flags & (Int32) enumValue) == (Int32) enumValue;

				// add an entry to the CheckedListBox.
				m_checkedListBox.Items.Add(str, flagIsSet);
			}

			// show the editor.
			m_edSvc.DropDownControl(m_checkedListBox);


			// iterate over the entries of the CheckedListBox and obtain the associated
			// values of checked entries.
			int objValue = 0;
			int enumEntry;
			// DropDownControl blocks until the drop-down closes, so this reads the final choice.
			// For example, checked entries 1 and 4 give 5. With nothing checked the result is 0.
			foreach(string str in m_checkedListBox.CheckedItems)
			{
				// convert the string into its numeric representation.
				enumEntry = (int) Enum.Parse(m_enumType, str);

				// OR (aggregate) the flags to be returned.
				objValue |= enumEntry;
			}
			// The list is made anew for each edit, so it is released once read.
			m_checkedListBox.Dispose();
			// return objValue to our origin.
			return Enum.ToObject(context.PropertyDescriptor.PropertyType, objValue);
		}
		
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// DropDown style makes the property grid show an arrow button that calls EditValue.
			return UITypeEditorEditStyle.DropDown;
		}

		// event that occurs when a user changes the value of an item in the checkedlistbox
		private void OnItemCheck(object sender,ItemCheckEventArgs e)
		{
			// obtain the value of the item that was changed
			string str = (string) m_checkedListBox.Items[e.Index];
			// convert the string into its enum value
			int val1 = (int) Enum.Parse(m_enumType, str);

			// iterate over the entries of the checkedlistbox.
			for (int i=0;i<m_checkedListBox.Items.Count;i++)
			{
				// An Unchecked CurrentValue means the item is going from unchecked to checked. Any other
				// entry sharing a bit with it is then unchecked. For example, checking 3 clears 1
				// and 2 but leaves 4. A 0-valued entry never shares a bit, so this rule never
				// clears it.
				if (i != e.Index)
				{
					// obtain the value of the item we are trying to compare it with
					str = (string) m_checkedListBox.Items[i];
					// convert the string into its enum value
					int val2 = (int) Enum.Parse(m_enumType, str);

					// if the item is being checked, uncheck the other items
					// that share bits with it.
					if (e.CurrentValue == CheckState.Unchecked && (~val1 & val2) != val2)
					{
						m_checkedListBox.SetItemChecked(i,false);
					}
				}
			}
		}

		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			if(!m_handleLostfocus)
			{
				if (m_checkedListBox.ClientRectangle.Contains(e.X,e.Y))
				{
					// Closing is tied to focus loss only after the user has clicked inside the
					// list.
					m_checkedListBox.LostFocus += new EventHandler(ValueChanged);
					m_handleLostfocus =true;
				}
			}
		}

		private void ValueChanged(object sender, EventArgs e)
		{
			// CloseDropDown ends the blocking DropDownControl call in EditValue, which then
			// collects the checked items.
			if(m_edSvc != null)
				m_edSvc.CloseDropDown();
		}
	}
}

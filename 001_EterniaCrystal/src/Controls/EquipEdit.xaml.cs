/*
 * Fills the three combo boxes from the names of the nested enums and limits typed and pasted text
 * to decimal digits. Typed text goes through TextBoxPreviewTextInput and TextAllowed. Text pasted
 * into SerialCode goes through TextBoxPasting. Space is blocked separately on key down.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;

namespace EterniaCrystal.Controls
{
	public partial class EquipEdit : UserControl
	{
		/// <summary>
		/// Matches any run of non-digit characters; a match anywhere in the text makes it rejected.
		/// </summary>
		private string _regex = "[^0-9]+";

		public EquipEdit()
		{
			this.InitializeComponent();
			// Enum.GetNames returns names in declaration order, so a combo index equals the enum
			// value; for example, index 0 in QualityCombo is Godly.
			string[] elementalTypes = Enum.GetNames(typeof(EquipEdit.elemType));
			string[] secondaryNames = Enum.GetNames(typeof(EquipEdit.SecondaryNames));
			string[] Ranks = Enum.GetNames(typeof(EquipEdit.Quality));
			this.ElementDamageType.Items.Clear();
			foreach (string name in elementalTypes)
			{
				this.ElementDamageType.Items.Add(name);
			}
			this.SecondaryEffectName.Items.Clear();
			foreach (string name in secondaryNames)
			{
				this.SecondaryEffectName.Items.Add(name);
			}
			this.QualityCombo.Items.Clear();
			foreach (string name in Ranks)
			{
				this.QualityCombo.Items.Add(name);
			}
			DataObject.AddPastingHandler(this.SerialCode, new DataObjectPastingEventHandler(TextBoxPasting));
		}

		private void TextBoxLostFocus(object sender, RoutedEventArgs e)
		{
		}

		private void TextBoxPreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Space is stopped here because WPF text boxes do not report it through
			// PreviewTextInput.
			if (e.Key == Key.Space)
			{
				e.Handled = true;
			}
		}

		private void TextBoxPreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			if (!this.TextAllowed(e.Text))
			{
				e.Handled = true;
			}
		}

		private void TextBoxPasting(object sender, DataObjectPastingEventArgs e)
		{
			// Pasted data with no text form gives null, which TextAllowed rejects, so the paste is
			// cancelled.
			string text = e.DataObject.GetData(DataFormats.Text) as string;
			if (!this.TextAllowed(text))
			{
				e.CancelCommand();
			}
		}

		private bool TextAllowed(string text)
		{
			// Empty text passes, because the pattern needs at least one non-digit to match.
			return text != null && !Regex.Match(text, this._regex).Success;
		}

		private void SerialCode_TextChanged(object sender, TextChangedEventArgs e)
		{
		}

		private enum Quality
		{
			Godly,
			Legendary,
			Epic,
			Amazing,
			Powerful,
			Shining,
			Polished,
			Sturdy,
			Solid,
			Stocky,
			Worn,
			Torn,
			Cursed
		}

		private enum SecondaryNames
		{
			Enchanted,
			Blessed,
			Lucky,
			None,
			Unlucky
		}

		private enum elemType
		{
			None,
			Poison,
			Fire,
			Lightning,
			Generic
		}
	}
}

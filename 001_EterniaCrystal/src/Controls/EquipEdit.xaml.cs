using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;

#pragma warning disable 183, 219, 414, 415, 579, 592, 672, 649

namespace EterniaCrystal.Controls
{
	public partial class EquipEdit : UserControl
	{
		/// <summary>
		/// Matches any run of non-digits. Text is allowed only when nothing matches, so the serial
		/// box takes digits only.
		/// </summary>
		private string _regex = "[^0-9]+";

		public EquipEdit()
		{
			this.InitializeComponent();
			// Combo entries follow enum declaration order, so an index equals the enum value. For
			// example, Cursed is at index 12.
			string[] elementalTypes = Enum.GetNames(typeof(EquipEdit.elemType));
			string[] secondaryNames = Enum.GetNames(typeof(EquipEdit.SecNmaes));
			string[] Ranks = Enum.GetNames(typeof(EquipEdit.Quality));
			this.ElementDamageType.Items.Clear();
			foreach (string name in elementalTypes)
			{
				int num = this.ElementDamageType.Items.Add(name);
			}
			this.SecondaryEffectName.Items.Clear();
			foreach (string name2 in secondaryNames)
			{
				int num = this.SecondaryEffectName.Items.Add(name2);
			}
			this.QualityCombo.Items.Clear();
			foreach (string name3 in Ranks)
			{
				int num2 = this.QualityCombo.Items.Add(name3);
			}
			// Pasting does not raise PreviewTextInput, so pasted text is checked separately here.
			DataObject.AddPastingHandler(this.SerialCode, new DataObjectPastingEventHandler(TextBoxPasting));
		}

		private void TextBoxLostFocus(object sender, RoutedEventArgs e)
		{
		}

		private void TextBoxPreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Space is blocked here because a TextBox does not report it through PreviewTextInput.
			bool flag = e.Key == Key.Space;
			if (flag)
			{
				e.Handled = true;
			}
		}

		private void TextBoxPreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			bool flag = !this.TextAllowed(e.Text);
			if (flag)
			{
				e.Handled = true;
			}
		}

		private void TextBoxPasting(object sender, DataObjectPastingEventArgs e)
		{
			string text = e.DataObject.GetData(DataFormats.Text) as string;
			bool flag = !this.TextAllowed(text);
			if (flag)
			{
				e.CancelCommand();
			}
		}

		/// <summary>
		/// Null, such as a paste with no text format, is rejected. An empty string passes.
		/// </summary>
		private bool TextAllowed(string text)
		{
			bool flag = text == null;
			return !flag && !Regex.Match(text, this._regex).Success;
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

		private enum SecNmaes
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

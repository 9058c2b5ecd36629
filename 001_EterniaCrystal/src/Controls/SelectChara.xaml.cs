/*
 * Builds the character selection panel with one templated button per entry in
 * GlobalVariables.Character. Each button stores its character in Tag. Hovering a button shows that
 * character's name in InfoText, and leaving restores the default text. Clicking a button raises
 * CharacterSelected, and the close button raises CloseWindow, so the host reads the chosen
 * character from the sender's Tag.
 */
using EterniaCrystal.Types;
using System;
using System.Windows;
using System.Windows.Controls;
namespace EterniaCrystal.Controls
{
    /// <summary>
    /// Lógica interna para SelectChara.xaml
    /// </summary>
    public partial class SelectChara : UserControl
    {
        public event RoutedEventHandler CloseWindow;
        public event RoutedEventHandler CharacterSelected;
        /// <summary>
        /// Shown in InfoText at start-up and whenever the pointer leaves a character button.
        /// </summary>
        internal string defaultText = "You see character you're looking for?";
        public SelectChara()
        {
            InitializeComponent();
            InfoText.Text = defaultText;
            // LoadSelection clears CharacterPanel first, so calling it again lists each hero once.
            LoadSelection();
        }
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            CloseWindow(sender, e);
        }
        private void newBtn_Click(object sender, RoutedEventArgs e)
        {
            // The sender is the clicked Button, whose Tag holds the selected characters object.
            CharacterSelected(sender, e);
        }
        private void Btn_MouseOver(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The cast relies on LoadSelection having put a characters object in every button's
            // Tag.
            characters chara = (characters)(((Button)sender).Tag);
            InfoText.Text = chara.Name;
        }
        private void Btn_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            InfoText.Text = defaultText;
        }
        public void LoadSelection()
        {
            ControlTemplate TemplateSet;
            // FindResource throws if any of these four template keys cannot be found.
            ControlTemplate generalTemplate = (ControlTemplate)this.FindResource("BtnStyle");
            ControlTemplate characterWARRIORTemplate = (ControlTemplate)this.FindResource("chWARRIOR");
            ControlTemplate characterMAGETemplate = (ControlTemplate)this.FindResource("chMAGE");
            ControlTemplate characterHUNTERTemplate = (ControlTemplate)this.FindResource("chHUNTER");
            CharacterPanel.Children.Clear();
            foreach (characters chara in GlobalVariables.Character)
            {
                // Type must contain at least one '.', or the index below is out of range. For
                // example, "Game.WARRIORCharacter" gives the segment "WARRIORCharacter", which
                // becomes "WARRIOR".
                string[] chTypeSplit = chara.Type.Split('.');
                Console.WriteLine(chTypeSplit[1].Replace("Character", ""));
                Button newBtn = new Button();
                // ARCHER is shown with the hunter template and PRIEST with the mage template. Any
                // unmatched type falls back to the general button template.
                switch (chTypeSplit[1].Replace("Character", ""))
                {
                    case "WARRIOR":
                        TemplateSet = characterWARRIORTemplate;
                        break;
                    case "ARCHER":
                        TemplateSet = characterHUNTERTemplate;
                        break;
                    case "PRIEST":
                        TemplateSet = characterMAGETemplate;
                        break;
                    default:
                        TemplateSet = generalTemplate;
                        break;
                }
                // Keeps the character on the button so the hover and click handlers can reach it.
                newBtn.Tag = chara;
                // A left margin of 38 spaces out the fixed 207 by 360 buttons in CharacterPanel.
                newBtn.Margin = new Thickness(38, 0, 0, 0);
                newBtn.Height = 360;
                newBtn.Width = 207;
                newBtn.HorizontalAlignment = HorizontalAlignment.Left;
                newBtn.VerticalAlignment = VerticalAlignment.Top;
                newBtn.Template = TemplateSet;
                newBtn.Click += newBtn_Click;
                newBtn.MouseEnter += Btn_MouseOver;
                newBtn.MouseLeave += Btn_MouseLeave;
                CharacterPanel.Children.Add(newBtn);
            }
        }
    }
}

#pragma warning disable 1591

namespace EterniaCrystal {
    using RenneTix;
    using Microsoft.Win32;
    using System;
    using System.Globalization;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;
    using EterniaCrystal.Controls;
    using CustomControlLibrary;
    using System.Diagnostics;
    using EterniaCrystal.Types;
    using System.Windows.Media;
    
    
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        private Types.equipment currentItem;
        
        internal System.Windows.Controls.Grid RootGrid;
        
        internal EterniaCrystal.Controls.Main_Menu MainMenuControl;
        
        internal System.Windows.Controls.Button BankButton;
        
        internal System.Windows.Controls.Button SelectCharacterButton;
        
        internal EterniaCrystal.Controls.SelectChara CharaSelectionPanel;
        
        internal EterniaCrystal.Controls.CharaEdit CharaEditPanel;
        
        internal EterniaCrystal.Controls.charaInventory CharaInventoryPanel;
        
        internal EterniaCrystal.Controls.EditInventory EditInventoryPanel;
        
        internal EterniaCrystal.Controls.Bank BankPanel;
        
        private bool _contentLoaded;
        private System.Windows.Window _AboutWindow = new About();

        public MainWindow() {
            this.InitializeComponent();
            
            BankButton.Visibility = Visibility.Hidden;
            SelectCharacterButton.Visibility = Visibility.Hidden;
            
            MainMenuControl.SaveButton.IsEnabled = false;
            
            MainMenuControl.TitleLabel.Content = (EterniaCrystal.Properties.Resources.app_name + " v" + GlobalVariables.VER);

            MainMenuControl.OpenButton.Click += this.MainForm_OpenFile;
            MainMenuControl.SaveButton.Click += this.MainForm_SaveFile;
            MainMenuControl.AboutButton.Click += this.MainForm_AboutWindow;
            MainMenuControl.CloseButton.Click += this.CloseButton_Click;
            MainMenuControl.MouseLeftButtonDown += this.OnDragMoveWindow;
            CharaSelectionPanel.CloseWindow += this.CharaSelection_CloseWindow;
            CharaSelectionPanel.CharacterSelected += this.CharaSelection_CharacterSelected;
            CharaEditPanel.CloseWindow += this.CharaEdit_CloseWindow;
            CharaInventoryPanel.Item += this.Inventory_Item;
            EditInventoryPanel.CloseWindow += this.EditItem_CloseWindow;
            BankPanel.Item += this.Inventory_Item;
            BankPanel.CloseWindow += this.bank_CloseWindow;

            EditInventoryPanel.EquipEditor.AdditionalProjectiles.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsAdditionalProjectiles_ValueChanged);
            EditInventoryPanel.EquipEditor.AttackSpeed.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsAttackSpeed_ValueChanged);
            EditInventoryPanel.EquipEditor.BaseDamage.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsBaseDamage_ValueChanged);
            EditInventoryPanel.EquipEditor.ChargedSpeed.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsChargedSpeed_ValueChanged);
            EditInventoryPanel.EquipEditor.ClipSize.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsClipSize_ValueChanged);
            EditInventoryPanel.EquipEditor.ElementDamage.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsElementDamage_ValueChanged);
            EditInventoryPanel.EquipEditor.ElementDamageType.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ItemsElementDamageType_SelectionChanged);
            EditInventoryPanel.EquipEditor.QualityCombo.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ItemsQuality_SelectionChanged);
            EditInventoryPanel.EquipEditor.Size.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsSize_ValueChanged);
            EditInventoryPanel.EquipEditor.KnockbackBonus.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsKnockbackBonus_ValueChanged);
            EditInventoryPanel.EquipEditor.PrimaryEffectName.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsPrimaryName_ValueChanged);
            EditInventoryPanel.EquipEditor.ProjectileSpeed.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsProjectileSpeed_ValueChanged);
            EditInventoryPanel.EquipEditor.RangedDamage.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsRangedDamage_ValueChanged);
            EditInventoryPanel.EquipEditor.ReloadSpeed.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsReloadSpeed_ValueChanged);
            EditInventoryPanel.EquipEditor.SecondaryEffectName.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ItemsSecondaryName_SelectionChanged);
            EditInventoryPanel.EquipEditor.SerialCode.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.ItemsSerialCode_TextChanged);
            EditInventoryPanel.EquipEditor.WeaponRange.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsWeaponRange_ValueChanged);
            EditInventoryPanel.EquipEditor.ProjectilesPerShot.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ShotsPerSec_ValueChanged);
            EditInventoryPanel.EquipEditor.HeroEffectsGroup.Ability1.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsAbility1_ValueChanged);
            EditInventoryPanel.EquipEditor.HeroEffectsGroup.Ability2.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsAbility2_ValueChanged);
            EditInventoryPanel.EquipEditor.HeroStatsGroup.HeroHealth.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsHHealth_ValueChanged);
            EditInventoryPanel.EquipEditor.HeroStatsGroup.HeroDamage.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsHDamage_ValueChanged);
            EditInventoryPanel.EquipEditor.HeroStatsGroup.HeroAtkRate.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsHCastingRate_ValueChanged);
            EditInventoryPanel.EquipEditor.HeroStatsGroup.HeroSpeed.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsHSpeed_ValueChanged); 

            EditInventoryPanel.EquipEditor.DefensesGroup.Fire.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsFire_ValueChanged);
            EditInventoryPanel.EquipEditor.DefensesGroup.Generic.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsGeneric_ValueChanged);
            EditInventoryPanel.EquipEditor.DefensesGroup.Lightning.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsLightning_ValueChanged);
            EditInventoryPanel.EquipEditor.DefensesGroup.Poison.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsPoison_ValueChanged);
            EditInventoryPanel.EquipEditor.TowerStatsGroup.TowerHealth.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsTHealth_ValueChanged);
            EditInventoryPanel.EquipEditor.TowerStatsGroup.TowerDamage.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsTDamage_ValueChanged);
            EditInventoryPanel.EquipEditor.TowerStatsGroup.TowerRate.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsTAtkRate_ValueChanged);
            EditInventoryPanel.EquipEditor.TowerStatsGroup.TowerRange.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsTAoE_ValueChanged);

            EditInventoryPanel.EquipEditor.PrimaryColor_Hack.Blue.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsPrimaryColor_Blue_ValueChanged);
            EditInventoryPanel.EquipEditor.PrimaryColor_Hack.Glow.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsPrimaryColor_Glow_ValueChanged);
            EditInventoryPanel.EquipEditor.PrimaryColor_Hack.Green.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsPrimaryColor_Green_ValueChanged);
            EditInventoryPanel.EquipEditor.PrimaryColor_Hack.Red.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsPrimaryColor_Red_ValueChanged);

            EditInventoryPanel.EquipEditor.SecondaryColor_Hack.Blue.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsSecondaryColor_Blue_ValueChanged);
            EditInventoryPanel.EquipEditor.SecondaryColor_Hack.Glow.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsSecondaryColor_Glow_ValueChanged);
            EditInventoryPanel.EquipEditor.SecondaryColor_Hack.Green.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsSecondaryColor_Green_ValueChanged);
            EditInventoryPanel.EquipEditor.SecondaryColor_Hack.Red.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.ItemsSecondaryColor_Red_ValueChanged);
        }
        
        internal void SetClampedUInt(NumericUpDown c, uint val) {
            c.Value = (val > c.Maximum ? c.Maximum : (val < c.Minimum ? c.Minimum : val));
        }
        
        internal void SetULongText(System.Windows.Controls.TextBox t, ulong val) {
            t.Text = val.ToString("X14");
        }
        
        internal void SetClampedFloat(NumericUpDown c, float val) {
            val = float.IsInfinity(val) ? 0 : val;
            if(val > (float)c.Maximum) {
                c.Value = c.Maximum;
            } else if(val < (float)c.Minimum) {
                c.Value = c.Minimum;
            } else {
                c.Value = (decimal)val;
            }
        }
        
        internal void RunExternalTool(string head, string middle, string tail) {
            Process proc = new Process {
                StartInfo = {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                }
            };

            proc.StartInfo.Arguments = head + @" \""" + middle + @" \""" + tail;

            proc.StartInfo.FileName = Properties.Resources.cmd_text;
            proc.Start();
            proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();
        }
        
        internal void ApplyLoadedState() {
            if (GlobalVariables.Loaded == true) {
                ShowMenuButtons();
                CharaEditPanel.Visibility = Visibility.Hidden;
                CharaSelectionPanel.Visibility = Visibility.Hidden;
                CharaInventoryPanel.Visibility = Visibility.Hidden;
                EditInventoryPanel.Visibility = Visibility.Hidden;
                BankPanel.Visibility = Visibility.Hidden;
                MainMenuControl.SaveButton.IsEnabled = true;
                BankPanel.BankedMana.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.BankedMana_ValueChanged);
                SetClampedUInt(BankPanel.BankedMana, GlobalVariables.BankedMana);
            } else {
                CollapseMenuButtons();
                MainMenuControl.SaveButton.IsEnabled = false;
            }
        }
        
        internal void CollapseMenuButtons() {
            SelectCharacterButton.Visibility = Visibility.Hidden;
            BankButton.Visibility = Visibility.Hidden;
        }
        
        internal void ShowMenuButtons() {
            SelectCharacterButton.Visibility = Visibility.Visible;
            BankButton.Visibility = Visibility.Visible;
        }

        #region Character Functions

        private void getInventory(Types.characters Character) {
            ControlTemplate Helmet = (ControlTemplate)FindResource(@"Helmet");
            ControlTemplate Pauldron = (ControlTemplate)FindResource(@"Pauldron");
            ControlTemplate Chest = (ControlTemplate)FindResource(@"Chest");
            ControlTemplate Gauntlets = (ControlTemplate)FindResource(@"Gauntlets");
            ControlTemplate Waist = (ControlTemplate)FindResource(@"Waist");
            ControlTemplate Armor = (ControlTemplate)FindResource(@"Defense");

            foreach (Types.equipment item in Character.Equipped) {
                ControlTemplate itemPlate;
                if (item.Type.Contains("Accessory")) {
                    this.CharaInventoryPanel.FirstItemButton.Visibility = Visibility.Visible;
                    this.CharaInventoryPanel.FirstItemButton.Tag = item;
                }
                else if (item.Type.Contains("Glove")) {
                    this.CharaInventoryPanel.SecondItemButton.Visibility = Visibility.Visible;
                    this.CharaInventoryPanel.SecondItemButton.Tag = item;
                } else if (item.Type.Contains("Hair Band")) {
                    this.CharaInventoryPanel.ThirdItemButton.Visibility = Visibility.Visible;
                    this.CharaInventoryPanel.ThirdItemButton.Tag = item;
                } else if (item.Type.Contains("Ribbon")) {
                    this.CharaInventoryPanel.FourthItemButton.Visibility = Visibility.Visible;
                    this.CharaInventoryPanel.FourthItemButton.Tag = item;
                } else if (item.Type.Contains("Boots")) {
                    this.CharaInventoryPanel.FifthItemButton.Visibility = Visibility.Visible;
                    this.CharaInventoryPanel.FifthItemButton.Tag = item;
                } else {
                    Button itemSlot = this.CharaInventoryPanel.SixthItemButton;
                    if (item.Type.Contains("Helmet")) {
                        itemPlate = Helmet;
                    } else if (item.Type.Contains("Chest")) {
                        itemPlate = Chest;
                        itemSlot = this.CharaInventoryPanel.SeventhItemButton;
                    } else if (item.Type.Contains("Pauldron")) {
                        itemPlate = Pauldron;
                        itemSlot = this.CharaInventoryPanel.EighthItemButton;
                    } else if (item.Type.Contains("Gauntlets")) {
                        itemPlate = Gauntlets;
                        itemSlot = this.CharaInventoryPanel.NinthItemButton;
                    } else if (item.Type.Contains("Waist")) {
                        itemPlate = Waist;
                        itemSlot = this.CharaInventoryPanel.TenthItemButton;
                    } else if (item.Type.Contains("Defense")) {
                        itemPlate = Armor;
                        itemSlot = this.CharaInventoryPanel.EleventhItemButton;
                    } else {
                        itemPlate = Helmet;
                    }
                    itemSlot.Visibility = Visibility.Visible;
                    itemSlot.Template = itemPlate;
                    itemSlot.Tag = item;
                }
            }
        }
        
        private void CloseButton_Click(object sender, System.Windows.RoutedEventArgs e) {
            if (Directory.Exists(GlobalVariables.TempPath))
                Directory.Delete(GlobalVariables.TempPath, true);
            _AboutWindow.Close();
            this.Close();
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e) {
            if (e.LeftButton == MouseButtonState.Pressed) {
                this.DragMove();
            }
        }

        private void MainForm_AboutWindow(object sender, RoutedEventArgs e) {
            _AboutWindow.Show();
        }
        
        private void MainForm_OpenFile(object sender, RoutedEventArgs e) {
            //create dialog window
            OpenFileDialog openFileDialog = new OpenFileDialog {
                Filter = EterniaCrystal.Properties.Resources.ext_saveData + " Files (*." + EterniaCrystal.Properties.Resources.ext_saveData + ")|*." + EterniaCrystal.Properties.Resources.ext_saveData,
                Title = EterniaCrystal.Properties.Resources.set_Title
            };

            //show dialog window
            bool? dialogResult = openFileDialog.ShowDialog();

            if (dialogResult == true) {
                //store the path to the file for use with save function
                GlobalVariables.FilePath = openFileDialog.FileName;

                //clear out character view, we're loading a new file
                this.CharaSelectionPanel.CharacterPanel.Children.Clear();

                //test to see if it is a save file
                RenneTix.IOPackage.Reader tempRead = new RenneTix.IOPackage.Reader(GlobalVariables.FilePath, true);
                string tempString = tempRead.ReadString(RenneTix.IOPackage.StringType.Ascii, 4);
                tempRead.Close();

                if (tempString != GlobalVariables.FILE_ID) {
                    MessageBox.Show(EterniaCrystal.Properties.Resources.desc_NotSave);
                    GlobalVariables.FilePath = null;
                    return;
                }
                //we should now try to open and parse the file
                try {
                    GlobalVariables.Read.openFile(this);
                } catch (Exception excep) {
                    MessageBox.Show(EterniaCrystal.Properties.Resources.desc_Error
                        + excep.Message, EterniaCrystal.Properties.Resources.title_Error, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }
        
        private void MainForm_SaveFile(object sender, RoutedEventArgs e) {
            //we should now try to write the file
            try {
                GlobalVariables.Write.saveFile(this);
            } catch (Exception excep) {
                MessageBox.Show(excep.ToString(), EterniaCrystal.Properties.Resources.title_Error
                    , MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void SelectCharacter_Click(object sender, RoutedEventArgs e) {
            this.CharaSelectionPanel.LoadSelection();
            this.CharaSelectionPanel.Visibility = Visibility.Visible;
            CollapseMenuButtons();
        }
        
        private void CharaEdit_CloseWindow(object sender, System.Windows.RoutedEventArgs e) {
            this.CharaEditPanel.Visibility = Visibility.Hidden;
            this.CharaInventoryPanel.Visibility = Visibility.Hidden;
            this.CharaSelectionPanel.Visibility = Visibility.Visible;
        }
        private void CharaSelection_CloseWindow(object sender, System.Windows.RoutedEventArgs e) {
            this.CharaSelectionPanel.Visibility = Visibility.Hidden;
            ShowMenuButtons();
        }
        private void CharaSelection_CharacterSelected(object sender, System.Windows.RoutedEventArgs e) {
            ImageSource Player_Sprite = (ImageSource)FindResource(@"Player_Sprite");
            ImageSource Otter = (ImageSource)FindResource(@"Otter");
            ImageSource Squirell = (ImageSource)FindResource(@"Squirell");
            ImageSource Rabbit = (ImageSource)FindResource(@"Rabbit");
            ImageSource Fox = (ImageSource)FindResource(@"Fox");
            ImageSource Spider = (ImageSource)FindResource(@"Spider");
            ImageSource Lizard = (ImageSource)FindResource(@"Lizard");
            ImageSource Horned_Toad = (ImageSource)FindResource(@"Horned_Toad");
            ImageSource Tortoise = (ImageSource)FindResource(@"Tortoise");
            ImageSource Pika = (ImageSource)FindResource(@"Pika");
            ImageSource Fox_Portrait = (ImageSource)FindResource(@"Fox");
            ImageSource Squirell_Portrait = (ImageSource)FindResource(@"Squirell");

            this.CharaSelectionPanel.Visibility = Visibility.Hidden;
            this.CharaEditPanel.Visibility = Visibility.Visible;
            this.CharaInventoryPanel.Visibility = Visibility.Visible;
            
            //load fields from selection
            this.CharaInventoryPanel._Load();

            Types.characters itemDetails = (Types.characters)((Button)sender).Tag;
            this.CharaEditPanel.Tag = itemDetails;
            CharaEditPanel.TitleText.Text = itemDetails.Name;

            ImageSource HP;
            ImageSource TRET;
            ImageSource HRET;
            string type = itemDetails.Type.Split('.')[1].Replace("Ranged", "");
            switch (type) {
                case "Hero":
                    HP = Player_Sprite;
                    HRET = Otter;
                    TRET = Horned_Toad;
                    break;
                case "Hero 2":
                    HP = Pika;
                    HRET = Tortoise;
                    TRET = Spider;
                    break;
                case "Tower":
                    HP = Fox_Portrait;
                    TRET = Squirell;
                    HRET = Lizard;
                    break;
                case "Tower 2":
                    TRET = Rabbit;
                    HRET = Fox;
                    HP = Squirell_Portrait;
                    break;
                default:
                    HP = Player_Sprite;
                    HRET = Otter;
                    TRET = Horned_Toad;
                    break;
            }
            CharaEditPanel.CharaImage.Source = HP;
            CharaEditPanel.AbilityStats.TowerRangedEffect.Source = TRET;
            CharaEditPanel.AbilityStats.HeroRangedEffect.Source = HRET;

            CharaEditPanel.LevelUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_HeroLevelChanged);
            CharaEditPanel.EXPUpDown.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_HeroEXPChanged);
            CharaEditPanel.HeroStats.HeroHealth.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_HeroHealthChanged);
            CharaEditPanel.HeroStats.HeroDamage.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_HeroDamageChanged);
            CharaEditPanel.HeroStats.HeroSpeed.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_HeroSpeedChanged);
            CharaEditPanel.HeroStats.HeroAtkRate.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_HeroCastingRateChanged);
            CharaEditPanel.AbilityStats.Ability1.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_HeroAbility1_ValueChanged);
            CharaEditPanel.AbilityStats.Ability2.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_HeroAbility2_ValueChanged);
            CharaEditPanel.TowerStats.TowerHealth.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_TowerHealth_ValueChanged);
            CharaEditPanel.TowerStats.TowerDamage.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_TowerDamage_ValueChanged);
            CharaEditPanel.TowerStats.TowerRange.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_TowerAoE_ValueChanged);
            CharaEditPanel.TowerStats.TowerRate.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_TowerAtkRate_ValueChanged);

            CharaEditPanel.PrimaryColor.Red.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_PrimaryRed_ValueChanged);
            CharaEditPanel.PrimaryColor.Green.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_PrimaryGreen_ValueChanged);
            CharaEditPanel.PrimaryColor.Blue.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_PrimaryBlue_ValueChanged);
            CharaEditPanel.PrimaryColor.Glow.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_PrimaryGlow_ValueChanged);

            CharaEditPanel.SecondaryColor.Red.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_SecondaryRed_ValueChanged);
            CharaEditPanel.SecondaryColor.Green.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_SecondaryGreen_ValueChanged);
            CharaEditPanel.SecondaryColor.Blue.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_SecondaryBlue_ValueChanged);
            CharaEditPanel.SecondaryColor.Glow.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_SecondaryGlow_ValueChanged);

            CharaEditPanel.TertiaryColor.Red.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_TertiaryRed_ValueChanged);
            CharaEditPanel.TertiaryColor.Green.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_TertiaryGreen_ValueChanged);
            CharaEditPanel.TertiaryColor.Blue.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_TertiaryBlue_ValueChanged);
            CharaEditPanel.TertiaryColor.Glow.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<decimal>(this.CharaEvents_TertiaryGlow_ValueChanged);

            SetClampedUInt(CharaEditPanel.LevelUpDown, (uint)itemDetails.Level);
            SetClampedUInt(CharaEditPanel.EXPUpDown, (uint)itemDetails.EXP);
            SetClampedUInt(CharaEditPanel.HeroStats.HeroHealth, (uint)itemDetails.Health);
            SetClampedUInt(CharaEditPanel.HeroStats.HeroDamage, (uint)itemDetails.Damage);
            SetClampedUInt(CharaEditPanel.HeroStats.HeroSpeed, (uint)itemDetails.Speed);
            SetClampedUInt(CharaEditPanel.HeroStats.HeroAtkRate, (uint)itemDetails.CastRate);
            SetClampedUInt(CharaEditPanel.AbilityStats.Ability1, (uint)itemDetails.Ability1);
            SetClampedUInt(CharaEditPanel.AbilityStats.Ability2, (uint)itemDetails.Ability2);
            SetClampedUInt(CharaEditPanel.TowerStats.TowerHealth, (uint)itemDetails.TowerHealth);
            SetClampedUInt(CharaEditPanel.TowerStats.TowerDamage, (uint)itemDetails.TowerDamage);
            SetClampedUInt(CharaEditPanel.TowerStats.TowerRange, (uint)itemDetails.TowerRange);
            SetClampedUInt(CharaEditPanel.TowerStats.TowerRate, (uint)itemDetails.TowerATKSpeed);
            SetClampedFloat(CharaEditPanel.PrimaryColor.Red, itemDetails.PrimaryColorRed);
            SetClampedFloat(CharaEditPanel.PrimaryColor.Green, itemDetails.PrimaryColorGreen);
            SetClampedFloat(CharaEditPanel.PrimaryColor.Blue, itemDetails.PrimaryColorBlue);
            SetClampedFloat(CharaEditPanel.PrimaryColor.Glow, itemDetails.PrimaryColorGlow);
            SetClampedFloat(CharaEditPanel.SecondaryColor.Red, itemDetails.SecondaryColorRed);
            SetClampedFloat(CharaEditPanel.SecondaryColor.Green, itemDetails.SecondaryColorGreen);
            SetClampedFloat(CharaEditPanel.SecondaryColor.Blue, itemDetails.SecondaryColorBlue);
            SetClampedFloat(CharaEditPanel.SecondaryColor.Glow, itemDetails.SecondaryColorGlow);
            SetClampedFloat(CharaEditPanel.TertiaryColor.Red, itemDetails.TertiaryColorRed);
            SetClampedFloat(CharaEditPanel.TertiaryColor.Green, itemDetails.TertiaryColorGreen);
            SetClampedFloat(CharaEditPanel.TertiaryColor.Blue, itemDetails.TertiaryColorBlue);
            SetClampedFloat(CharaEditPanel.TertiaryColor.Glow, itemDetails.TertiaryColorGlow);
            getInventory(itemDetails);
        }

        private void CharaEvents_HeroLevelChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.Level = (int)c.Value;
        }
        
        private void CharaEvents_HeroEXPChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.EXP = (int)c.Value;
        }

        private void CharaEvents_HeroHealthChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.Health = (int)c.Value;
        }
        
        private void CharaEvents_HeroDamageChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.Damage = (int)c.Value;
        }

        private void CharaEvents_HeroSpeedChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.Speed = (int)c.Value;
        }
        
        private void CharaEvents_HeroCastingRateChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.CastRate = (int)c.Value;
        }
        
        private void CharaEvents_HeroAbility1_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.Ability1 = (int)c.Value;
        }
        
        private void CharaEvents_HeroAbility2_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.Ability2 = (int)c.Value;
        }
        
        private void CharaEvents_TowerHealth_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.TowerHealth = (int)c.Value;
        }
        
        private void CharaEvents_TowerDamage_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.TowerDamage = (int)c.Value;
        }
        
        private void CharaEvents_TowerAoE_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.TowerRange = (int)c.Value;
        }
        
        private void CharaEvents_TowerAtkRate_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.TowerATKSpeed = (int)c.Value;
        }
        
        private void CharaEvents_PrimaryRed_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.PrimaryColorRed = (float)c.Value;
        }
        
        private void CharaEvents_PrimaryGreen_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.PrimaryColorGreen = (float)c.Value;
        }
        
        private void CharaEvents_PrimaryBlue_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.PrimaryColorBlue = (float)c.Value;
        }
        
        private void CharaEvents_PrimaryGlow_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.PrimaryColorGlow = (float)c.Value;
        }
        
        private void CharaEvents_SecondaryRed_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.SecondaryColorRed = (float)c.Value;
        }
        
        private void CharaEvents_SecondaryGreen_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.SecondaryColorGreen = (float)c.Value;
        }
        
        private void CharaEvents_SecondaryBlue_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.SecondaryColorBlue = (float)c.Value;
        }
        
        private void CharaEvents_SecondaryGlow_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.SecondaryColorGlow = (float)c.Value;
        }
        
        private void CharaEvents_TertiaryRed_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.TertiaryColorRed = (float)c.Value;
        }
        
        private void CharaEvents_TertiaryGreen_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.TertiaryColorGreen = (float)c.Value;
        }
        
        private void CharaEvents_TertiaryBlue_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.TertiaryColorBlue = (float)c.Value;
        }
        
        private void CharaEvents_TertiaryGlow_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            Types.characters Character = (Types.characters)CharaEditPanel.Tag;
            NumericUpDown c = (NumericUpDown)sender;
            Character.TertiaryColorGlow = (float)c.Value;
        }

        #endregion

        #region Inventory Functions

        private void EditItem_CloseWindow(object sender, System.Windows.RoutedEventArgs e) {
            if(CharaEditPanel.Visibility == Visibility.Hidden) {
                if(BankPanel.Visibility == Visibility.Hidden) {
                    this.CharaEditPanel.Visibility = Visibility.Visible;
                }
            }
            if(this.EditInventoryPanel.Visibility == Visibility.Visible) {
                this.EditInventoryPanel.Visibility = Visibility.Hidden;
            }
        }

        private void Inventory_Item(object sender, System.Windows.RoutedEventArgs e) {
            currentItem = (Types.equipment)((Button)sender).Tag;

            if (CharaEditPanel.Visibility == Visibility.Visible) {
                CharaEditPanel.Visibility = Visibility.Hidden;
            }
            if (EditInventoryPanel.Visibility == Visibility.Hidden) {
                EditInventoryPanel.Visibility = Visibility.Visible;
            }

            ControlTemplate Helmet = (ControlTemplate)FindResource(@"Helmet");
            ControlTemplate Pauldron = (ControlTemplate)FindResource(@"Pauldron");
            ControlTemplate Chest = (ControlTemplate)FindResource(@"Chest");
            ControlTemplate Gauntlets = (ControlTemplate)FindResource(@"Gauntlets");
            ControlTemplate Waist = (ControlTemplate)FindResource(@"Waist");
            ControlTemplate Boots = (ControlTemplate)FindResource(@"Boots");
            ControlTemplate Accessory = (ControlTemplate)FindResource(@"Accessory");
            ControlTemplate Glove = (ControlTemplate)FindResource(@"Glove");
            ControlTemplate HairBand = (ControlTemplate)FindResource(@"Hair_Band");
            ControlTemplate Ribbon = (ControlTemplate)FindResource(@"Ribbon");
            ControlTemplate Armor = (ControlTemplate)FindResource(@"Defense");

            ControlTemplate thisItem;
            if (currentItem.Type.Contains("Accessory")) {
                thisItem = Accessory;
            } else if (currentItem.Type.Contains("Glove")) {
                thisItem = Glove;
            } else if (currentItem.Type.Contains("Hair Band")) {
                thisItem = HairBand;
            } else if (currentItem.Type.Contains("Ribbon")) {
                thisItem = Ribbon;
            } else if (currentItem.Type.Contains("Boots")) {
                thisItem = Boots;
            } else if (currentItem.Type.Contains("Helmet")) {
                thisItem = Helmet;
            } else if (currentItem.Type.Contains("Chest")) {
                thisItem = Chest;
            } else if (currentItem.Type.Contains("Pauldron")) {
                thisItem = Pauldron;
            } else if (currentItem.Type.Contains("Gauntlets")) {
                thisItem = Gauntlets;
            } else if (currentItem.Type.Contains("Waist")) {
                thisItem = Waist;
            } else if (currentItem.Type.Contains("Defense")) {
                thisItem = Armor;
            } else {
                thisItem = Helmet;
            }
            EditInventoryPanel.ActionButton.Template = thisItem;
            EditInventoryPanel.ActionButton.Tag = currentItem;
            //now that we have the icon selected for the right item let's start poping the values
            SetClampedUInt(EditInventoryPanel.EquipEditor.AdditionalProjectiles, (uint)currentItem.AdditionalProjectiles);
            SetClampedFloat(EditInventoryPanel.EquipEditor.AttackSpeed, currentItem.ATKSpeed);
            SetClampedFloat(EditInventoryPanel.EquipEditor.BaseDamage, (float)currentItem.BaseDamage);
            SetClampedUInt(EditInventoryPanel.EquipEditor.ChargedSpeed, (uint)currentItem.ChargedSpeed);
            SetClampedFloat(EditInventoryPanel.EquipEditor.ClipSize, (float)currentItem.ClipSize);
            SetClampedFloat(EditInventoryPanel.EquipEditor.ElementDamage, (float)currentItem.ElementalDamage);
            this.EditInventoryPanel.EquipEditor.ElementDamageType.SelectedIndex = currentItem.ElementalDamageType;
            this.EditInventoryPanel.EquipEditor.QualityCombo.SelectedIndex = currentItem.Quality;
            SetClampedFloat(EditInventoryPanel.EquipEditor.Size, currentItem.Size);
            SetClampedUInt(EditInventoryPanel.EquipEditor.KnockbackBonus, (uint)currentItem.KnockBackBonus);
            SetClampedUInt(EditInventoryPanel.EquipEditor.PrimaryEffectName, (uint)currentItem.PrimaryName);
            SetClampedFloat(EditInventoryPanel.EquipEditor.ProjectileSpeed, (float)currentItem.ProjectileSpeed);
            SetClampedFloat(EditInventoryPanel.EquipEditor.RangedDamage, (float)currentItem.RangedDamage);
            SetClampedUInt(EditInventoryPanel.EquipEditor.ReloadSpeed, (uint)currentItem.ReloadSpeed);
            this.EditInventoryPanel.EquipEditor.SecondaryEffectName.SelectedIndex = currentItem.SecondaryName;
            SetClampedUInt(EditInventoryPanel.EquipEditor.ProjectilesPerShot, (uint)currentItem.ShotsPerSecond);
            SetClampedUInt(EditInventoryPanel.EquipEditor.HeroStatsGroup.HeroHealth, (uint)currentItem.HeroHealth);
            SetClampedUInt(EditInventoryPanel.EquipEditor.HeroStatsGroup.HeroDamage, (uint)currentItem.HeroDamage);
            SetClampedUInt(EditInventoryPanel.EquipEditor.HeroStatsGroup.HeroAtkRate, (uint)currentItem.HeroCastingRate);
            SetClampedUInt(EditInventoryPanel.EquipEditor.HeroStatsGroup.HeroSpeed, (uint)currentItem.HeroSpeed);
            SetClampedUInt(EditInventoryPanel.EquipEditor.HeroEffectsGroup.Ability1, (uint)currentItem.HeroAbility1);
            SetClampedUInt(EditInventoryPanel.EquipEditor.HeroEffectsGroup.Ability2, (uint)currentItem.HeroAbility2);
            SetClampedUInt(EditInventoryPanel.EquipEditor.TowerStatsGroup.TowerHealth, (uint)currentItem.TowerHealth);
            SetClampedUInt(EditInventoryPanel.EquipEditor.TowerStatsGroup.TowerDamage, (uint)currentItem.TowerBaseDamage);
            SetClampedUInt(EditInventoryPanel.EquipEditor.TowerStatsGroup.TowerRate, (uint)currentItem.TowerAttackRate);
            SetClampedUInt(EditInventoryPanel.EquipEditor.TowerStatsGroup.TowerRange, (uint)currentItem.TowerAreaOfEffect);
            SetClampedUInt(EditInventoryPanel.EquipEditor.DefensesGroup.Generic, (uint)currentItem.GenericDamageResistance);
            SetClampedUInt(EditInventoryPanel.EquipEditor.DefensesGroup.Lightning, (uint)currentItem.LightningDamageResistance);
            SetClampedUInt(EditInventoryPanel.EquipEditor.DefensesGroup.Poison, (uint)currentItem.PoisonDamageResistance);
            SetClampedUInt(EditInventoryPanel.EquipEditor.DefensesGroup.Fire, (uint)currentItem.FireDamageResistance);
            SetClampedUInt(EditInventoryPanel.EquipEditor.WeaponRange, (uint)currentItem.Range);
            SetULongText(EditInventoryPanel.EquipEditor.SerialCode, (ulong)currentItem.Serial);
            SetClampedFloat(EditInventoryPanel.EquipEditor.PrimaryColor_Hack.Blue, currentItem.PrimaryColorBlue);
            SetClampedFloat(EditInventoryPanel.EquipEditor.PrimaryColor_Hack.Green, currentItem.PrimaryColorGreen);
            SetClampedFloat(EditInventoryPanel.EquipEditor.PrimaryColor_Hack.Red, currentItem.PrimaryColorRed);
            SetClampedFloat(EditInventoryPanel.EquipEditor.PrimaryColor_Hack.Glow, currentItem.PrimaryColorGlow);
            SetClampedFloat(EditInventoryPanel.EquipEditor.SecondaryColor_Hack.Blue, currentItem.SecondaryColorBlue);
            SetClampedFloat(EditInventoryPanel.EquipEditor.SecondaryColor_Hack.Green, currentItem.SecondaryColorGreen);
            SetClampedFloat(EditInventoryPanel.EquipEditor.SecondaryColor_Hack.Red, currentItem.SecondaryColorRed);
            SetClampedFloat(EditInventoryPanel.EquipEditor.SecondaryColor_Hack.Glow, currentItem.SecondaryColorGlow);
        }

        private void ItemsAttackSpeed_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.ATKSpeed = (float)c.Value;
        }
        
        private void ItemsBaseDamage_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.BaseDamage = (int)c.Value;
        }
        
        private void ItemsChargedSpeed_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.ChargedSpeed = (byte)c.Value;
        }
        
        private void ItemsClipSize_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.ClipSize = (int)c.Value;
        }
        
        private void ItemsElementDamage_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.ElementalDamage = (int)c.Value;
        }
        
        private void ItemsElementDamageType_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            ComboBox cb = (ComboBox)sender;
            currentItem.ElementalDamageType = (byte)cb.SelectedIndex;
        }
        
        private void ItemsQuality_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            ComboBox cb = (ComboBox)sender;
            currentItem.Quality = (byte)cb.SelectedIndex;
        }
        
        private void ItemsSize_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.Size = (float)c.Value;
        }
        
        private void ItemsKnockbackBonus_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.KnockBackBonus = (byte)c.Value;
        }
        
        private void ItemsPrimaryName_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.PrimaryName = (byte)c.Value;
        }
        
        private void ItemsProjectileSpeed_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.ProjectileSpeed = (int)c.Value;
        }
        
        private void ItemsRangedDamage_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.RangedDamage = (int)c.Value;
        }
        
        private void ItemsReloadSpeed_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.ReloadSpeed = (byte)c.Value;
        }
        
        private void ItemsSecondaryName_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            ComboBox cb = (ComboBox)sender;
            currentItem.SecondaryName = (byte)cb.SelectedIndex;
        }
        
        private void ItemsSerialCode_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e) {
            System.Windows.Controls.TextBox c = (System.Windows.Controls.TextBox)sender;
            long serial;
            if (long.TryParse(c.Text, System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture, out serial))
                currentItem.Serial = serial;
        }
        
        private void ItemsWeaponRange_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.Range = (byte)c.Value;
        }
        
        private void ItemsAbility1_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.HeroAbility1 = (byte)c.Value;
        }
        
        private void ItemsAbility2_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.HeroAbility2 = (byte)c.Value;
        }
        
        private void ItemsHHealth_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.HeroHealth = (byte)c.Value;
        }
        
        private void ItemsHDamage_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.HeroDamage = (byte)c.Value;
        }
        
        private void ItemsHCastingRate_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.HeroCastingRate = (byte)c.Value;
        }
        
        private void ItemsHSpeed_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.HeroSpeed = (byte)c.Value;
        }
        
        private void ItemsFire_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.FireDamageResistance = (byte)c.Value;
        }
        
        private void ItemsGeneric_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.GenericDamageResistance = (byte)c.Value;
        }
        
        private void ItemsLightning_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.LightningDamageResistance = (byte)c.Value;
        }
        
        private void ItemsPoison_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.PoisonDamageResistance = (byte)c.Value;
        }
        
        private void ItemsTHealth_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.TowerHealth = (byte)c.Value;
        }
        
        private void ItemsTDamage_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.TowerBaseDamage = (byte)c.Value;
        }
        
        private void ItemsTAtkRate_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.TowerAttackRate = (byte)c.Value;
        }
        
        private void ItemsTAoE_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.TowerAreaOfEffect = (byte)c.Value;
        }
        
        private void ItemsPrimaryColor_Blue_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.PrimaryColorBlue = (float)c.Value;
        }
        
        private void ItemsPrimaryColor_Glow_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.PrimaryColorGlow = (float)c.Value;
        }
        
        private void ItemsPrimaryColor_Green_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.PrimaryColorGreen = (float)c.Value;
        }
        
        private void ItemsPrimaryColor_Red_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.PrimaryColorRed = (float)c.Value;
        }
        
        private void ItemsSecondaryColor_Blue_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.SecondaryColorBlue = (float)c.Value;
        }
        
        private void ItemsSecondaryColor_Glow_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.SecondaryColorGlow = (float)c.Value;
        }
        
        private void ItemsSecondaryColor_Green_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.SecondaryColorGreen = (float)c.Value;
        }
        
        private void ItemsSecondaryColor_Red_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.SecondaryColorRed = (float)c.Value;
        }
        
        private void ShotsPerSec_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.ShotsPerSecond = (byte)c.Value;
        }
        
        private void ItemsAdditionalProjectiles_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            currentItem.AdditionalProjectiles = (byte)c.Value;
        }

        #endregion

        #region Bank Functions

        private void BankedMana_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<decimal> e) {
            NumericUpDown c = (NumericUpDown)sender;
            GlobalVariables.BankedMana = (uint)c.Value;
        }
        
        private void bank_CloseWindow(object sender, System.Windows.RoutedEventArgs e) {
            this.BankPanel.Visibility = Visibility.Hidden;
            this.EditInventoryPanel.Visibility = Visibility.Hidden;
            ShowMenuButtons();
        }

        private void BankButton_Click(object sender, RoutedEventArgs e) {
            this.BankPanel.Visibility = Visibility.Visible;
            this.BankPanel.LoadBank();
            CollapseMenuButtons();
        }

        #endregion

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri(@"/Eternia_Crystal;component/Windows/MainWindow.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId) {
            case 1:
                this.RootGrid = ((System.Windows.Controls.Grid)(target));
                return;
            case 2:
                this.MainMenuControl = ((EterniaCrystal.Controls.Main_Menu)(target));
                return;
            case 3:
                this.BankButton = ((System.Windows.Controls.Button)(target));
                this.BankButton.Click += new System.Windows.RoutedEventHandler(this.BankButton_Click);
                return;
            case 4:
                this.SelectCharacterButton = ((System.Windows.Controls.Button)(target));
                this.SelectCharacterButton.Click += new System.Windows.RoutedEventHandler(this.SelectCharacter_Click);
                return;
            case 5:
                this.CharaSelectionPanel = ((EterniaCrystal.Controls.SelectChara)(target));
                return;
            case 6:
                this.CharaEditPanel = ((EterniaCrystal.Controls.CharaEdit)(target));
                return;
            case 7:
                this.CharaInventoryPanel = ((EterniaCrystal.Controls.charaInventory)(target));
                return;
            case 8:
                this.EditInventoryPanel = ((EterniaCrystal.Controls.EditInventory)(target));
                return;
            case 9:
                this.BankPanel = ((EterniaCrystal.Controls.Bank)(target));
                return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591

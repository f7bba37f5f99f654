/*
 * A user control for choosing a strata special effect from four selectors: a type combo box and
 * strata, letter style and direction style lists. The selectors are filled on first use with
 * descriptor lists from CustomizeSpecialEffectController. After that, any selection change reads
 * all four selected descriptors, applies them through the PreviewView's controller and raises
 * SpecialEffectChanged. SetSpecialEffect goes the other way, turning a stored effect into four
 * descriptors and selecting items by their IdentifyID. Applying needs PreviewView set and at least
 * one SpecialEffectChanged handler attached.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MonetEngine;
using MonetData;
using MonetEngine.Controller;

namespace PrintArtistNetShell.UserControls.SpecialEffectEditors
{
    /// <summary>
    /// SPEffectStrata.xaml 的互動邏輯
    /// </summary>
    public partial class SPEffectStrata : UserControl
    {
        /// <summary>
        /// The event which describes the current image is changed
        /// </summary>
        public delegate void OnSpecialEffectChanged();
        /// <summary>
        /// Raised after each applied change, once the preview has already been updated.
        /// </summary>
        public event OnSpecialEffectChanged SpecialEffectChanged;

        // The preview views to be effected
        public MonetPreviewView PreviewView { get; set; }
        /// <summary>
        /// Set once all four selectors hold their lists and default selections; until then the
        /// selection handlers do nothing.
        /// </summary>
        private bool _initialized = false;

        public SPEffectStrata()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on the first GetStrataData or SetStrataData call rather than in the constructor,
        /// and returns at once on every later call.
        /// </summary>
        private void InitControl()
        {
            if (_initialized)
                return;

            List<MonetData.Struct.CustomSpecialEffectVarDesc> types = new List<MonetData.Struct.CustomSpecialEffectVarDesc>();
            CustomizeSpecialEffectController.GetCustomSpecialEffectStrataTypes(ref types);
            _typesCbx.ItemsSource = types;
            // Setting SelectedIndex raises SelectionChanged here, but the handlers return early
            // because _initialized is still false, so filling the selectors applies no effect.
            _typesCbx.SelectedIndex = 0;

            List<MonetData.Struct.CustomSpecialEffectVarDesc> stratas = new List<MonetData.Struct.CustomSpecialEffectVarDesc>();
            CustomizeSpecialEffectController.GetCustomSpecialEffectStratas(ref stratas);
            _stratasList.ItemsSource = stratas;
            // The default strata is the third entry, while the other selectors default to their
            // first.
            _stratasList.SelectedIndex = 2;

            List<MonetData.Struct.CustomSpecialEffectVarDesc> letterStyles = new List<MonetData.Struct.CustomSpecialEffectVarDesc>();
            CustomizeSpecialEffectController.GetCustomSpecialEffectStrataLetterStyles(ref letterStyles);
            _letterStyleList.ItemsSource = letterStyles;
            _letterStyleList.SelectedIndex = 0;

            List<MonetData.Struct.CustomSpecialEffectVarDesc> directionStyles = new List<MonetData.Struct.CustomSpecialEffectVarDesc>();
            CustomizeSpecialEffectController.GetCustomSpecialEffectStrataDirectionStyles(ref directionStyles);
            _directionStyleList.ItemsSource = directionStyles;
            _directionStyleList.SelectedIndex = 0;

            // Set only after all four defaults are in place, so the handlers start applying
            // effects from the next user or SetStrataData change.
            _initialized = true;
        }

        /// <summary>
        /// Types combo box on selection changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Types_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignores selection changes raised while InitControl is filling and defaulting the
            // selectors.
            if (!_initialized)
                return;
            ApplySpecialEffect();
        }

        /// <summary>
        /// Stratas list box on selection changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Stratas_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_initialized)
                return;
            ApplySpecialEffect();
        }

        /// <summary>
        /// Direction style list box on selection changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DirectionStyle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_initialized)
                return;
            ApplySpecialEffect();
        }

        /// <summary>
        /// Letter style list box on selection changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LetterStyle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_initialized)
                return;
            ApplySpecialEffect();
        }

        /// <summary>
        /// Collects the current selections, applies them to the preview, then notifies listeners.
        /// </summary>
        public void ApplySpecialEffect()
        {
            MonetData.Struct.CustomSpecialEffectVarDesc type = new MonetData.Struct.CustomSpecialEffectVarDesc();
            MonetData.Struct.CustomSpecialEffectVarDesc strata = new MonetData.Struct.CustomSpecialEffectVarDesc();
            MonetData.Struct.CustomSpecialEffectVarDesc letterStyle = new MonetData.Struct.CustomSpecialEffectVarDesc();
            MonetData.Struct.CustomSpecialEffectVarDesc directionStyle = new MonetData.Struct.CustomSpecialEffectVarDesc();
            // The four new instances exist only to be passed by ref; GetStrataData replaces them
            // with the selected items.
            GetStrataData(ref type, ref strata, ref letterStyle, ref directionStyle);
            PreviewView.CustomizeSpecialEffectController.ApplyCustomSpecialEffectStrata(type, strata, letterStyle, directionStyle);
            SpecialEffectChanged();
        }

        /// <summary>
        /// Loads a stored effect into the selectors by converting it to four descriptors.
        /// </summary>
        public void SetSpecialEffect(MonetData.ObjectProperty.PropertyStruct.CustomSpecialEffect sepcialEffect)
        {
            MonetData.Struct.CustomSpecialEffectVarDesc type = new MonetData.Struct.CustomSpecialEffectVarDesc();
            MonetData.Struct.CustomSpecialEffectVarDesc strata = new MonetData.Struct.CustomSpecialEffectVarDesc();
            MonetData.Struct.CustomSpecialEffectVarDesc letterStyle = new MonetData.Struct.CustomSpecialEffectVarDesc();
            MonetData.Struct.CustomSpecialEffectVarDesc directionStyle = new MonetData.Struct.CustomSpecialEffectVarDesc();
            CustomizeSpecialEffectController.TransferToStrataDesc(sepcialEffect, ref type, ref strata, ref letterStyle, ref directionStyle);
            // Changing a selected index raises SelectionChanged, so after initialization each
            // selector whose selection changes calls ApplySpecialEffect. Loading an effect can
            // therefore reapply it and raise SpecialEffectChanged up to four times.
            SetStrataData(type, strata, letterStyle, directionStyle);
        }

        /// <summary>
        /// Initializes the selectors first, so a first call on an untouched control returns the
        /// defaults. A selected item that is not a descriptor yields null through the as cast.
        /// </summary>
        private void GetStrataData(ref MonetData.Struct.CustomSpecialEffectVarDesc type, ref MonetData.Struct.CustomSpecialEffectVarDesc strata, ref MonetData.Struct.CustomSpecialEffectVarDesc letterStyle, ref MonetData.Struct.CustomSpecialEffectVarDesc directionStyle)
        {
            InitControl();

            type = _typesCbx.SelectedItem as MonetData.Struct.CustomSpecialEffectVarDesc;
            strata = _stratasList.SelectedItem as MonetData.Struct.CustomSpecialEffectVarDesc;
            letterStyle = _letterStyleList.SelectedItem as MonetData.Struct.CustomSpecialEffectVarDesc;
            directionStyle = _directionStyleList.SelectedItem as MonetData.Struct.CustomSpecialEffectVarDesc;
        }

        private void SetStrataData(MonetData.Struct.CustomSpecialEffectVarDesc type, MonetData.Struct.CustomSpecialEffectVarDesc strata, MonetData.Struct.CustomSpecialEffectVarDesc letterStyle, MonetData.Struct.CustomSpecialEffectVarDesc directionStyle)
        {
            InitControl();

            // IdentifyID is used directly as a list position, so each descriptor's ID must match
            // its index in the controller's list; for example, an IdentifyID of 2 selects the
            // third item.
            _typesCbx.SelectedIndex = type.IdentifyID;
            _stratasList.SelectedIndex = strata.IdentifyID;
            _letterStyleList.SelectedIndex = letterStyle.IdentifyID;
            _directionStyleList.SelectedIndex = directionStyle.IdentifyID;
        }
    }
}

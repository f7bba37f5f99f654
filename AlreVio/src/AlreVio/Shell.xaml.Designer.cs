namespace AlreVio {
    
    
    /// <summary>
    /// Shell
    /// </summary>
    public partial class Shell : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        
        #pragma warning disable 1591
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/ZENMEZO;component/shell.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\Shell.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            ((Shell)(target)).Closing += new System.ComponentModel.CancelEventHandler(this.Window_Closing);
            return;
            case 2:
            this.pageHome = ((System.Windows.Controls.Grid)(target));
            this.pageHome.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.OnIsVisibleChanged);
            return;
            case 3:
            this.pageBrowser = ((AlreVio.NavigationPages.BrowserPage)(target));
            return;
            case 4:
            this.pageSticker = ((AlreVio.NavigationPages.StickerPage)(target));
            return;
            case 5:
            this.pageArtStudio = ((AlreVio.NavigationPages.ArtStudioPage)(target));
            return;
            case 6:
            this.pageSearch = ((AlreVio.NavigationPages.SearchThemePage)(target));
            return;
            case 7:
            this.pagePrint = ((AlreVio.NavigationPages.PrintPreviewPage)(target));
            return;
            case 8:
            this.pageEmail = ((AlreVio.NavigationPages.ECardPage)(target));
            return;
            case 9:
            this.pageProjects = ((AlreVio.NavigationPages.SavedProjectsPage)(target));
            return;
            case 10:
            this.MainMenuBar = ((System.Windows.Controls.Menu)(target));
            return;
            case 11:
            this.FileMenu = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 12:
            this.menuItemNewTemplate = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 13:
            this.menuItemOpenDocument = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 14:
            this.menuItemSaveDocument = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 15:
            this.menuItemSaveAsDocument = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 16:
            this.menuItemExportAsPDF = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 17:
            this.menuItemConfigTwoSidedPriting = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 18:
            this.menuItemPrintSetup = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 19:
            this.menuItemPrint = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 20:
            this.menuItemSend = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 21:
            this.menuItemExit = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 22:
            this.menuItemEdit = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 23:
            this._editPhotoMenuitem = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 24:
            this.menuItemObject = ((System.Windows.Controls.MenuItem)(target));
            
            #line 97 "..\..\Shell.xaml"
            this.menuItemObject.SubmenuOpened += new System.Windows.RoutedEventHandler(this.menuItemObject_SubmenuOpened);
            
            #line default
            #line hidden
            return;
            case 25:
            this.menuItemCenter = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 26:
            this.menuItemOrder = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 27:
            this.menuItemArrange = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 28:
            this.menuItemFlip = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 29:
            this.menuItemCards = ((System.Windows.Controls.MenuItem)(target));
            
            #line 133 "..\..\Shell.xaml"
            this.menuItemCards.SubmenuOpened += new System.Windows.RoutedEventHandler(this.menuItemCards_SubmenuOpened);
            
            #line default
            #line hidden
            return;
            case 30:
            this.birthdays = ((System.Windows.Controls.MenuItem)(target));
            
            #line 136 "..\..\Shell.xaml"
            this.birthdays.Click += new System.Windows.RoutedEventHandler(this.birthdays_Click);
            
            #line default
            #line hidden
            return;
            case 31:
            this.holidays = ((System.Windows.Controls.MenuItem)(target));
            
            #line 137 "..\..\Shell.xaml"
            this.holidays.Click += new System.Windows.RoutedEventHandler(this.holidays_Click);
            
            #line default
            #line hidden
            return;
            case 32:
            this.special_days = ((System.Windows.Controls.MenuItem)(target));
            
            #line 138 "..\..\Shell.xaml"
            this.special_days.Click += new System.Windows.RoutedEventHandler(this.special_days_Click);
            
            #line default
            #line hidden
            return;
            case 33:
            this.day_by_day = ((System.Windows.Controls.MenuItem)(target));
            
            #line 139 "..\..\Shell.xaml"
            this.day_by_day.Click += new System.Windows.RoutedEventHandler(this.day_by_day_Click);
            
            #line default
            #line hidden
            return;
            case 34:
            this.CardPacksitem = ((System.Windows.Controls.MenuItem)(target));
            
            #line 140 "..\..\Shell.xaml"
            this.CardPacksitem.Click += new System.Windows.RoutedEventHandler(this.CardPacks_Click);
            
            #line default
            #line hidden
            return;
            case 35:
            this.Ecards = ((System.Windows.Controls.MenuItem)(target));
            
            #line 141 "..\..\Shell.xaml"
            this.Ecards.Click += new System.Windows.RoutedEventHandler(this.Ecards_Click);
            
            #line default
            #line hidden
            return;
            case 36:
            this.menuItemProjects = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 37:
            this._3DProjects = ((System.Windows.Controls.MenuItem)(target));
            
            #line 144 "..\..\Shell.xaml"
            this._3DProjects.Click += new System.Windows.RoutedEventHandler(this.ThreeDProjects_Click);
            
            #line default
            #line hidden
            return;
            case 38:
            this.Announcements = ((System.Windows.Controls.MenuItem)(target));
            
            #line 145 "..\..\Shell.xaml"
            this.Announcements.Click += new System.Windows.RoutedEventHandler(this.Announcements_Click);
            
            #line default
            #line hidden
            return;
            case 39:
            this.Bookmarks = ((System.Windows.Controls.MenuItem)(target));
            
            #line 146 "..\..\Shell.xaml"
            this.Bookmarks.Click += new System.Windows.RoutedEventHandler(this.Bookmarks_Click);
            
            #line default
            #line hidden
            return;
            case 40:
            this.Business_Cards = ((System.Windows.Controls.MenuItem)(target));
            
            #line 147 "..\..\Shell.xaml"
            this.Business_Cards.Click += new System.Windows.RoutedEventHandler(this.Business_Cards_Click);
            
            #line default
            #line hidden
            return;
            case 41:
            this.Calendars = ((System.Windows.Controls.MenuItem)(target));
            
            #line 148 "..\..\Shell.xaml"
            this.Calendars.Click += new System.Windows.RoutedEventHandler(this.Calendars_Click);
            
            #line default
            #line hidden
            return;
            case 42:
            this.Certificates = ((System.Windows.Controls.MenuItem)(target));
            
            #line 149 "..\..\Shell.xaml"
            this.Certificates.Click += new System.Windows.RoutedEventHandler(this.Certificates_Click);
            
            #line default
            #line hidden
            return;
            case 43:
            this.ColoringCards = ((System.Windows.Controls.MenuItem)(target));
            
            #line 150 "..\..\Shell.xaml"
            this.ColoringCards.Click += new System.Windows.RoutedEventHandler(this.Coloring_Cards_Click);
            
            #line default
            #line hidden
            return;
            case 44:
            this.Envelopes = ((System.Windows.Controls.MenuItem)(target));
            
            #line 151 "..\..\Shell.xaml"
            this.Envelopes.Click += new System.Windows.RoutedEventHandler(this.Envelopes_Click);
            
            #line default
            #line hidden
            return;
            case 45:
            this.Family_Trees = ((System.Windows.Controls.MenuItem)(target));
            
            #line 152 "..\..\Shell.xaml"
            this.Family_Trees.Click += new System.Windows.RoutedEventHandler(this.FamilyTrees_Click);
            
            #line default
            #line hidden
            return;
            case 46:
            this.Gift_Tags = ((System.Windows.Controls.MenuItem)(target));
            
            #line 153 "..\..\Shell.xaml"
            this.Gift_Tags.Click += new System.Windows.RoutedEventHandler(this.Gift_Tags_Click);
            
            #line default
            #line hidden
            return;
            case 47:
            this.Holiday_Newsletters = ((System.Windows.Controls.MenuItem)(target));
            
            #line 154 "..\..\Shell.xaml"
            this.Holiday_Newsletters.Click += new System.Windows.RoutedEventHandler(this.Holiday_Newsletters_Click);
            
            #line default
            #line hidden
            return;
            case 48:
            this.Invitations = ((System.Windows.Controls.MenuItem)(target));
            
            #line 155 "..\..\Shell.xaml"
            this.Invitations.Click += new System.Windows.RoutedEventHandler(this.Invitations_Click);
            
            #line default
            #line hidden
            return;
            case 49:
            this.Labels = ((System.Windows.Controls.MenuItem)(target));
            
            #line 156 "..\..\Shell.xaml"
            this.Labels.Click += new System.Windows.RoutedEventHandler(this.Labels_Click);
            
            #line default
            #line hidden
            return;
            case 50:
            this.Matching_Sets = ((System.Windows.Controls.MenuItem)(target));
            
            #line 157 "..\..\Shell.xaml"
            this.Matching_Sets.Click += new System.Windows.RoutedEventHandler(this.Matching_Sets_Click);
            
            #line default
            #line hidden
            return;
            case 51:
            this.Note_Cards = ((System.Windows.Controls.MenuItem)(target));
            
            #line 158 "..\..\Shell.xaml"
            this.Note_Cards.Click += new System.Windows.RoutedEventHandler(this.Note_Cards_Click);
            
            #line default
            #line hidden
            return;
            case 52:
            this.Ornaments = ((System.Windows.Controls.MenuItem)(target));
            
            #line 159 "..\..\Shell.xaml"
            this.Ornaments.Click += new System.Windows.RoutedEventHandler(this.Ornaments_Click);
            
            #line default
            #line hidden
            return;
            case 53:
            this.Party_Sets = ((System.Windows.Controls.MenuItem)(target));
            
            #line 160 "..\..\Shell.xaml"
            this.Party_Sets.Click += new System.Windows.RoutedEventHandler(this.Party_Sets_Click);
            
            #line default
            #line hidden
            return;
            case 54:
            this.Photo_Cards = ((System.Windows.Controls.MenuItem)(target));
            
            #line 161 "..\..\Shell.xaml"
            this.Photo_Cards.Click += new System.Windows.RoutedEventHandler(this.Photo_Cards_Click);
            
            #line default
            #line hidden
            return;
            case 55:
            this.Photo_Collages = ((System.Windows.Controls.MenuItem)(target));
            
            #line 162 "..\..\Shell.xaml"
            this.Photo_Collages.Click += new System.Windows.RoutedEventHandler(this.Photo_Collages_Click);
            
            #line default
            #line hidden
            return;
            case 56:
            this.Photo_Frames = ((System.Windows.Controls.MenuItem)(target));
            
            #line 163 "..\..\Shell.xaml"
            this.Photo_Frames.Click += new System.Windows.RoutedEventHandler(this.Photo_Frames_Click);
            
            #line default
            #line hidden
            return;
            case 57:
            this.Post_Cards = ((System.Windows.Controls.MenuItem)(target));
            
            #line 164 "..\..\Shell.xaml"
            this.Post_Cards.Click += new System.Windows.RoutedEventHandler(this.Post_Cards_Click);
            
            #line default
            #line hidden
            return;
            case 58:
            this.Puzzles = ((System.Windows.Controls.MenuItem)(target));
            
            #line 165 "..\..\Shell.xaml"
            this.Puzzles.Click += new System.Windows.RoutedEventHandler(this.Puzzles_Click);
            
            #line default
            #line hidden
            return;
            case 59:
            this.Recipe_Cards = ((System.Windows.Controls.MenuItem)(target));
            
            #line 166 "..\..\Shell.xaml"
            this.Recipe_Cards.Click += new System.Windows.RoutedEventHandler(this.Recipe_Cards_Click);
            
            #line default
            #line hidden
            return;
            case 60:
            this.SchoolSigns = ((System.Windows.Controls.MenuItem)(target));
            
            #line 167 "..\..\Shell.xaml"
            this.SchoolSigns.Click += new System.Windows.RoutedEventHandler(this.School_Signs_Click);
            
            #line default
            #line hidden
            return;
            case 61:
            this.Scrapbook_Pages = ((System.Windows.Controls.MenuItem)(target));
            
            #line 168 "..\..\Shell.xaml"
            this.Scrapbook_Pages.Click += new System.Windows.RoutedEventHandler(this.Scrapbook_Pages_Click);
            
            #line default
            #line hidden
            return;
            case 62:
            this.Stationery = ((System.Windows.Controls.MenuItem)(target));
            
            #line 169 "..\..\Shell.xaml"
            this.Stationery.Click += new System.Windows.RoutedEventHandler(this.Stationery_Click);
            
            #line default
            #line hidden
            return;
            case 63:
            this.Stickers = ((System.Windows.Controls.MenuItem)(target));
            
            #line 170 "..\..\Shell.xaml"
            this.Stickers.Click += new System.Windows.RoutedEventHandler(this.Stickers_Click);
            
            #line default
            #line hidden
            return;
            case 64:
            this.menuItemTools = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 65:
            this.menuItemKidStuff = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 66:
            this.miHQPrinting = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 67:
            this.miSaveinfo = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 68:
            this.miDisplayLogos = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 69:
            this.menuItemResetSignature = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 70:
            this.menuItemSetSignature = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 71:
            this.menuItemClearSignature = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 72:
            this.menuItemSuggestMatchEnvelope = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 73:
            this.menuItemHelp = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 74:
            this.menuItemZENMEZOHelp = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 75:
            this.menuItemZENMEZOManual = ((System.Windows.Controls.MenuItem)(target));
            
            #line 194 "..\..\Shell.xaml"
            this.menuItemZENMEZOManual.Click += new System.Windows.RoutedEventHandler(this.ZENMEZOManual_Click);
            
            #line default
            #line hidden
            return;
            case 76:
            this.menuItemVideoTutorial = ((System.Windows.Controls.MenuItem)(target));
            
            #line 195 "..\..\Shell.xaml"
            this.menuItemVideoTutorial.Click += new System.Windows.RoutedEventHandler(this.ZENMEZOVideoTutorial_Click);
            
            #line default
            #line hidden
            return;
            case 77:
            this.menuItemContactUs = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 78:
            this.itemZENMEZOOnline = ((System.Windows.Controls.MenuItem)(target));
            
            #line 197 "..\..\Shell.xaml"
            this.itemZENMEZOOnline.Click += new System.Windows.RoutedEventHandler(this.itemZENMEZOOnline_Click);
            
            #line default
            #line hidden
            return;
            case 79:
            
            #line 198 "..\..\Shell.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.ZENMEZOSuport_Click);
            
            #line default
            #line hidden
            return;
            case 80:
            this.miRegisterOnline = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 81:
            this.miUpgradeNow = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 82:
            
            #line 200 "..\..\Shell.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnCheckUpdates);
            
            #line default
            #line hidden
            return;
            case 83:
            this.itemClearESDCache = ((System.Windows.Controls.MenuItem)(target));
            
            #line 201 "..\..\Shell.xaml"
            this.itemClearESDCache.Click += new System.Windows.RoutedEventHandler(this.OnCleanupESDCache);
            
            #line default
            #line hidden
            return;
            case 84:
            this.itemAboutCardStudio = ((System.Windows.Controls.MenuItem)(target));
            
            #line 202 "..\..\Shell.xaml"
            this.itemAboutCardStudio.Click += new System.Windows.RoutedEventHandler(this.AboutMenuItem_Click);
            
            #line default
            #line hidden
            return;
            case 85:
            this.DesignerMenu = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 86:
            
            #line 205 "..\..\Shell.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnBatchResave);
            
            #line default
            #line hidden
            return;
            case 87:
            
            #line 206 "..\..\Shell.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnCheckTemplates);
            
            #line default
            #line hidden
            return;
            case 88:
            
            #line 207 "..\..\Shell.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnMatchingEnvelopes);
            
            #line default
            #line hidden
            return;
            case 89:
            
            #line 208 "..\..\Shell.xaml"
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.OnCheckCopyrightLayer);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
        
        #pragma warning restore 1591
        
        public delegate void EditToolbarVisibleChangedHandler(bool bVisible);
    }
}

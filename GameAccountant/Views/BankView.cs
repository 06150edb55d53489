/*
 * Builds the bank screen entirely in code: a tab control with Characters, Coinage, Transfer and
 * Audit Log pages, each one a centred, width-capped page inside a vertical scroller. Small local
 * factories make the repeated pieces (captions, headers, cards, dividers, labelled fields, bound
 * text boxes, pickers and command buttons), so every section is assembled from the same parts. No
 * binding names a source. Every binding is a path string resolved against the DataContext the view
 * passes down: it reads lists such as Rows, Coinages, Purses and AuditRows, writes entries and
 * selections back, and invokes the named commands. Per-item rows and coin chips come from
 * BankTemplates factories, which receive the optional service provider passed in, and from the
 * view's own builder methods.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using GameAccountant.Domain;
using GameAccountant.ViewModels;

namespace GameAccountant.Views
{
    public partial class BankView : UserControl
    {
        /// <summary>
        /// Because the method is static, it touches the view only through the argument. It replaces
        /// view.Content with a new TabControl and attaches a fresh name scope at the end. services
        /// may be null and is handed on unchanged to each BankTemplates factory; nothing here
        /// checks it.
        /// </summary>
        private static void PopulateLayout(IServiceProvider? services, BankView view)
        {
            // This is the base for every text label here; the "caption" class lets styles keyed on
            // that class reach all of them at once.
            TextBlock Caption(string text, double fontSize)
            {
                var block = new TextBlock { Text = text, FontSize = fontSize };
                block.Classes.Add("caption");
                return block;
            }

            // Column headers are 12-point semi-bold captions already placed in their grid column,
            // so callers only adjust margin, alignment or tooltip afterwards.
            TextBlock Header(string text, int column)
            {
                var block = Caption(text, 12d);
                block.FontWeight = FontWeight.SemiBold;
                Grid.SetColumn(block, column);
                return block;
            }

            TextBlock SectionTitle(string text) => new TextBlock
            {
                Text = text,
                FontSize = 18d,
                FontWeight = FontWeight.SemiBold,
                Margin = new Thickness(2d, 0d, 0d, 4d)
            };

            // The page is centred and capped at maxWidth, so on a wide window it stays a readable
            // column instead of stretching. Because Tab disables the horizontal scrollbar, a
            // narrower window squeezes the page rather than scrolling sideways. Example:
            // Characters uses 900 and Coinage 560.
            StackPanel Page(double maxWidth) => new StackPanel
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Top,
                MaxWidth = maxWidth,
                Margin = new Thickness(4d, 8d, 4d, 4d)
            };

            // The ScrollViewer wraps every page. Vertical scrolling appears only when the page is
            // taller than the tab. Disabled horizontal scrolling hands the page the viewport
            // width, so its MaxWidth and centring take effect.
            TabItem Tab(string header, Control page) => new TabItem
            {
                Header = header,
                FontSize = 18d,
                Content = new ScrollViewer
                {
                    HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
                    VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                    Content = page
                }
            };

            // Cards share an 8-unit padding and the "combat" class; only the outer margin differs
            // per call.
            Border Card(Thickness margin, Control child)
            {
                var border = new Border { Padding = new Thickness(8d), Margin = margin, Child = child };
                border.Classes.Add("combat");
                return border;
            }

            // A top-only 1-unit rule, with 6 units of space on each side of it, separates a row
            // from what sits above. The brush follows the "MaterialDesignDivider" resource through
            // an observable, so it resolves once the border is in the tree and tracks later
            // changes to that resource.
            Border Divider(Control child)
            {
                var border = new Border
                {
                    BorderThickness = new Thickness(0d, 1d, 0d, 0d),
                    Margin = new Thickness(0d, 6d, 0d, 0d),
                    Padding = new Thickness(0d, 6d, 0d, 0d),
                    Child = child
                };
                border.Bind(Border.BorderBrushProperty, border.GetResourceObservable("MaterialDesignDivider"));
                return border;
            }

            // Stacks a small caption over an input and places the pair in a grid column; the
            // 6-unit right margin is the gap between neighbouring fields.
            StackPanel Field(int column, string caption, Control input)
            {
                var field = new StackPanel { Margin = new Thickness(0d, 0d, 6d, 0d) };
                Grid.SetColumn(field, column);
                field.Children.Add(Caption(caption, 11d));
                field.Children.Add(input);
                return field;
            }

            // TextBox.Text binds two-way by default, so typing writes back to the property at
            // path. A null placeholder leaves the box's default, and centred is used for the short
            // numeric and abbreviation entries.
            TextBox Entry(string path, string? placeholder, bool centered)
            {
                var box = new TextBox();
                box.Bind(TextBox.TextProperty, new Binding(path));
                if (placeholder != null)
                    box.PlaceholderText = placeholder;
                if (centered)
                    box.HorizontalContentAlignment = HorizontalAlignment.Center;
                return box;
            }

            // Both the item list and the selection are bound. SelectedItem binds two-way by
            // default, so the chosen item is written back to selectedPath. With a null template
            // the ComboBox falls back to its default item display.
            ComboBox Picker(string itemsPath, string selectedPath, IDataTemplate? template)
            {
                var picker = new ComboBox { HorizontalAlignment = HorizontalAlignment.Stretch };
                picker.Bind(ItemsControl.ItemsSourceProperty, new Binding(itemsPath));
                picker.Bind(SelectingItemsControl.SelectedItemProperty, new Binding(selectedPath));
                if (template != null)
                    picker.ItemTemplate = template;
                return picker;
            }

            // Bottom alignment puts the button level with the inputs, which sit under captions in
            // the neighbouring Field cells. The command comes from commandPath, so the button's
            // enabled state follows that command's CanExecute.
            Button Action(int column, string content, string commandPath, string? tip)
            {
                var button = new Button { Content = content, VerticalAlignment = VerticalAlignment.Bottom };
                Grid.SetColumn(button, column);
                button.Classes.Add("smallish");
                button.Bind(Button.CommandProperty, new Binding(commandPath));
                if (tip != null)
                    ToolTip.SetTip(button, tip);
                return button;
            }

            // The template ignores the item it is handed and builds a fresh control from the
            // service provider for each coin; the coin reaches that control only through the
            // inherited DataContext, so the built control must bind relative to a MonetaryItem.
            IDataTemplate CoinTemplate(Func<IServiceProvider?, object> build) =>
                new FuncDataTemplate<MonetaryItem>((_, _) => (Control)build(services));

            // The tab control becomes the view's content at once. The four tabs are appended below
            // in order, which fixes their order on screen.
            var tabs = new TabControl { Margin = new Thickness(4d) };
            view.Content = tabs;

            // Characters
            var charactersPage = Page(900d);
            var charactersBody = new StackPanel();
            charactersPage.Children.Add(Card(new Thickness(0d, 0d, 0d, 12d), charactersBody));

            // There are three columns: the name, the coin headings, and a fixed 110-unit total.
            // That 110 matches the 110 column of the party total grid further down, so both
            // right-aligned totals share a right edge.
            var charactersHeader = new Grid
            {
                ColumnDefinitions = new ColumnDefinitions("*,Auto,110"),
                Margin = new Thickness(0d, 0d, 0d, 4d)
            };
            charactersHeader.Children.Add(Header("Character", 0));
            // The coin headings are themselves a list, one chip per entry in Coinages, laid out in
            // the panel BankTemplates.CoinagePanel returns. The FuncTemplate asks for a new panel
            // each time one is needed, and the cast requires the returned object to be a Panel.
            // Adding a coin therefore adds a heading with no change here.
            var coinColumns = new ItemsControl
            {
                ItemsPanel = new FuncTemplate<Panel?>(() => (Panel)BankTemplates.CoinagePanel(services)),
                ItemTemplate = CoinTemplate(BankTemplates.CoinChip)
            };
            Grid.SetColumn(coinColumns, 1);
            coinColumns.Bind(ItemsControl.ItemsSourceProperty, new Binding("Coinages"));
            charactersHeader.Children.Add(coinColumns);
            var totalHeader = Header("Total", 2);
            totalHeader.TextAlignment = TextAlignment.Right;
            totalHeader.Margin = new Thickness(6d, 0d, 0d, 0d);
            ToolTip.SetTip(totalHeader, "The purse said in gold.");
            charactersHeader.Children.Add(totalHeader);
            charactersBody.Children.Add(charactersHeader);

            // One row is shown per item of Rows; each row control is made by BankTemplates.BankRow
            // and takes its item as DataContext.
            var bankRows = new ItemsControl
            {
                ItemTemplate = new FuncDataTemplate<BankRowViewModel>((_, _) => (Control)BankTemplates.BankRow(services))
            };
            bankRows.Bind(ItemsControl.ItemsSourceProperty, new Binding("Rows"));
            charactersBody.Children.Add(bankRows);

            // A single row is shown through a ContentControl whose Content is the FundRow object.
            // The template applies when that object is a BankRowViewModel, so the fund gets the
            // BankTemplates.FundRow layout rather than BankRow.
            var fundRow = new ContentControl
            {
                ContentTemplate = new FuncDataTemplate<BankRowViewModel>((_, _) => (Control)BankTemplates.FundRow(services))
            };
            fundRow.Bind(ContentControl.ContentProperty, new Binding("FundRow"));
            var fundRowBorder = Divider(fundRow);
            // The party fund's row and its divider are shown only when HasFund is
            // true; the party-wide total below stays visible regardless.
            fundRowBorder.Bind(Visual.IsVisibleProperty, new Binding("HasFund"));
            charactersBody.Children.Add(fundRowBorder);

            // This grid uses the same trailing 110 column as the characters header above; the
            // caption fills the rest.
            var partyTotal = new Grid { ColumnDefinitions = new ColumnDefinitions("*,110") };
            var partyCaption = Caption("The party altogether", 15d);
            partyCaption.VerticalAlignment = VerticalAlignment.Center;
            Grid.SetColumn(partyCaption, 0);
            partyTotal.Children.Add(partyCaption);
            var partyLabel = new TextBlock
            {
                FontSize = 15d,
                FontWeight = FontWeight.Bold,
                VerticalAlignment = VerticalAlignment.Center,
                TextAlignment = TextAlignment.Right,
                Margin = new Thickness(6d, 0d, 0d, 0d)
            };
            Grid.SetColumn(partyLabel, 1);
            partyLabel.Bind(TextBlock.TextProperty, new Binding("PartyTotalText"));
            partyTotal.Children.Add(partyLabel);
            charactersBody.Children.Add(Divider(partyTotal));

            tabs.Items.Add(Tab("Characters", charactersPage));

            // Coinage
            var coinagePage = Page(560d);
            var coinageList = new StackPanel();
            coinagePage.Children.Add(Card(new Thickness(0d, 0d, 0d, 12d), coinageList));

            // The new-coin grid below repeats the columns "*,90,110" and adds an Auto column for
            // its button, so each input sits under its heading.
            var coinageHeader = new Grid
            {
                ColumnDefinitions = new ColumnDefinitions("*,90,110"),
                Margin = new Thickness(0d, 0d, 0d, 4d)
            };
            coinageHeader.Children.Add(Header("Coin", 0));
            var writtenHeader = Header("Written", 1);
            writtenHeader.Margin = new Thickness(6d, 0d, 0d, 0d);
            writtenHeader.TextAlignment = TextAlignment.Center;
            coinageHeader.Children.Add(writtenHeader);
            var worthHeader = Header("Worth", 2);
            worthHeader.Margin = new Thickness(6d, 0d, 0d, 0d);
            worthHeader.TextAlignment = TextAlignment.Right;
            ToolTip.SetTip(worthHeader, "In copper pieces, the coin that cannot be subdivided.");
            coinageHeader.Children.Add(worthHeader);
            coinageList.Children.Add(coinageHeader);

            // This is the same Coinages list as the heading chips, here shown as one row per coin.
            // The lambda ignores the service provider it is given and calls BuildCoinRow.
            var coinageRows = new ItemsControl { ItemTemplate = CoinTemplate(_ => BuildCoinRow()) };
            coinageRows.Bind(ItemsControl.ItemsSourceProperty, new Binding("Coinages"));
            coinageList.Children.Add(coinageRows);

            var newCoin = new StackPanel();
            // Built like Card, with the same padding and "combat" class, but with no outer margin,
            // since it is the last block on the Coinage page.
            var newCoinCard = new Border { Padding = new Thickness(8d), Child = newCoin };
            newCoinCard.Classes.Add("combat");
            coinagePage.Children.Add(newCoinCard);

            // Example: the Coin entry takes the star column, Written the 90 column, Worth in cp
            // the 110 column, and the Add coin button sizes to its own text in the Auto column.
            var newCoinGrid = new Grid { ColumnDefinitions = new ColumnDefinitions("*,90,110,Auto") };
            newCoinGrid.Children.Add(Field(0, "Coin", Entry("NewCoinLabel", "Mithral", false)));
            newCoinGrid.Children.Add(Field(1, "Written", Entry("NewCoinAbbreviation", "mp", true)));
            newCoinGrid.Children.Add(Field(2, "Worth in cp", Entry("NewCoinCopperValue", null, true)));
            newCoinGrid.Children.Add(Action(3, "Add coin", "AddCoinCommand", null));
            newCoin.Children.Add(newCoinGrid);

            // The text starts empty and comes from the CoinageStatus binding, so the line shows
            // nothing until that property holds a message.
            var coinageMessage = Caption(string.Empty, 11d);
            coinageMessage.Margin = new Thickness(0d, 6d, 0d, 0d);
            coinageMessage.Bind(TextBlock.TextProperty, new Binding("CoinageStatus"));
            newCoin.Children.Add(coinageMessage);

            tabs.Items.Add(Tab("Coinage", coinagePage));

            // Transfer
            var transferPage = Page(620d);
            transferPage.Children.Add(SectionTitle("Between purses"));

            // From and To split the leftover width equally between the two star columns; the coin,
            // quantity and button columns keep fixed or natural widths.
            var transferGrid = new Grid { ColumnDefinitions = new ColumnDefinitions("*,*,110,90,Auto") };
            transferGrid.Children.Add(Field(0, "From", Picker("Purses", "TransferFrom", null)));
            transferGrid.Children.Add(Field(1, "To", Picker("Purses", "TransferTo", null)));
            // Coin choices are rendered through CoinTemplate with BuildNameText, while the purse
            // pickers use the default item display.
            transferGrid.Children.Add(Field(2, "Coin", Picker("Coinages", "TransferCoin", CoinTemplate(_ => BuildNameText()))));
            transferGrid.Children.Add(Field(3, "How many", Entry("TransferQuantity", null, true)));
            transferGrid.Children.Add(Action(4, "Transfer", "TransferCommand",
                "Moves the coins whole; nothing is changed into other denominations on the way"));
            transferPage.Children.Add(Card(new Thickness(0d, 0d, 0d, 12d), transferGrid));

            // The whole share-out section, title included, is hidden when HasFund is
            // false, since there would be nobody to receive a cut.
            var distribute = new StackPanel();
            distribute.Bind(Visual.IsVisibleProperty, new Binding("HasFund"));
            distribute.Children.Add(SectionTitle("Share out the party fund"));
            // The trailing star column takes the spare width, so the three controls stay compact
            // at the left instead of spreading out.
            var distributeGrid = new Grid { ColumnDefinitions = new ColumnDefinitions("110,90,Auto,*") };
            distributeGrid.Children.Add(Field(0, "Coin", Picker("Coinages", "DistributeCoin", CoinTemplate(_ => BuildNameText()))));
            distributeGrid.Children.Add(Field(1, "How many", Entry("DistributeQuantity", null, true)));
            distributeGrid.Children.Add(Action(2, "Distribute", "DistributeCommand",
                "An equal cut from the fund to every active player character; what does not divide stays in the fund"));
            distribute.Children.Add(Card(new Thickness(0d, 0d, 0d, 12d), distributeGrid));
            transferPage.Children.Add(distribute);

            // Unlike the share-out section, this section and the transfer above stay visible
            // whether or not there is a fund.
            transferPage.Children.Add(SectionTitle("Change into gold"));
            // The purse picker gets the flexible column, and the coin and quantity columns repeat
            // the 110 and 90 widths of the transfer grid.
            var convertGrid = new Grid { ColumnDefinitions = new ColumnDefinitions("*,110,90,Auto") };
            convertGrid.Children.Add(Field(0, "Whose purse", Picker("Purses", "ConvertPurse", null)));
            convertGrid.Children.Add(Field(1, "Coin", Picker("Coinages", "ConvertCoin", CoinTemplate(_ => BuildNameText()))));
            convertGrid.Children.Add(Field(2, "How many", Entry("ConvertQuantity", null, true)));
            convertGrid.Children.Add(Action(3, "Convert", "ConvertCommand",
                "Changes them into gold at their copper worth; what does not make a whole gold piece comes back as copper"));
            transferPage.Children.Add(Card(new Thickness(0d, 0d, 0d, 12d), convertGrid));

            // One message line serves the transfer, share-out and convert sections alike, so
            // whichever command last set TransferStatus decides what is shown.
            var transferMessage = Caption(string.Empty, 12d);
            transferMessage.Margin = new Thickness(2d, 0d, 0d, 0d);
            transferMessage.Bind(TextBlock.TextProperty, new Binding("TransferStatus"));
            transferPage.Children.Add(transferMessage);

            tabs.Items.Add(Tab("Transfer", transferPage));

            // Audit log
            var auditPage = Page(820d);
            var auditBody = new StackPanel();
            auditPage.Children.Add(Card(new Thickness(0d, 0d, 0d, 12d), auditBody));

            // There are six columns: a fixed 140 for the time, two star columns for purse and
            // person that share the spare width equally, and fixed widths for change, balance and
            // method.
            var auditHeader = new Grid
            {
                ColumnDefinitions = new ColumnDefinitions("140,*,90,90,80,*"),
                Margin = new Thickness(0d, 0d, 0d, 4d)
            };
            auditHeader.Children.Add(Header("When", 0));
            var purseHeader = Header("Purse", 1);
            purseHeader.Margin = new Thickness(6d, 0d, 0d, 0d);
            auditHeader.Children.Add(purseHeader);
            var changeHeader = Header("Change", 2);
            changeHeader.Margin = new Thickness(6d, 0d, 0d, 0d);
            changeHeader.TextAlignment = TextAlignment.Right;
            auditHeader.Children.Add(changeHeader);
            var balanceHeader = Header("Balance", 3);
            balanceHeader.Margin = new Thickness(6d, 0d, 0d, 0d);
            balanceHeader.TextAlignment = TextAlignment.Right;
            ToolTip.SetTip(balanceHeader, "What the purse held afterwards.");
            auditHeader.Children.Add(balanceHeader);
            var howHeader = Header("How", 4);
            // A 12-unit left margin, twice the others, moves the How column further from the
            // right-aligned Balance numbers.
            howHeader.Margin = new Thickness(12d, 0d, 0d, 0d);
            ToolTip.SetTip(howHeader, "A transfer moved coins between purses; a recount changed them in place.");
            auditHeader.Children.Add(howHeader);
            var byHeader = Header("By", 5);
            byHeader.Margin = new Thickness(6d, 0d, 0d, 0d);
            ToolTip.SetTip(byHeader, "Who set the change moving.");
            auditHeader.Children.Add(byHeader);
            auditBody.Children.Add(auditHeader);

            // "!AuditRows.Count" converts the count to a boolean and negates it. With 0 rows the
            // message is visible; with 1 or more it hides, and the list below shows the entries.
            var emptyAudit = Caption("Nothing has moved yet.", 14d);
            emptyAudit.Bind(Visual.IsVisibleProperty, new Binding("!AuditRows.Count"));
            auditBody.Children.Add(emptyAudit);

            // One ledger row is built per AuditRows entry by BuildLedgerRow. The template ignores
            // the item handed to it, so the row reaches its entry only through the inherited
            // DataContext.
            var auditRows = new ItemsControl
            {
                ItemTemplate = new FuncDataTemplate<BankAuditRow>((_, _) => BuildLedgerRow())
            };
            auditRows.Bind(ItemsControl.ItemsSourceProperty, new Binding("AuditRows"));
            auditBody.Children.Add(auditRows);

            tabs.Items.Add(Tab("Audit Log", auditPage));

            // A fresh name scope is attached to the view and completed at once. No control in this
            // tree is given a Name, so the completed scope holds no entries.
            var nameScope = new NameScope();
            NameScope.SetNameScope(view, nameScope);
            nameScope.Complete();
        }
    }
}

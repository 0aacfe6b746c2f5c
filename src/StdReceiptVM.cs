/*
 * Turns a ReceiptData into display state for the receipt view: derived amounts, the formatted
 * receipt date and which optional sections are visible. It owns the ReceiptData it creates, fills
 * it from Settings.Default in LoadFromSettings, and recomputes everything in UpdateVM. While
 * EnableUpdateView is on, changes to the fields that affect display rerun UpdateVM. SaveToSettings
 * copies back only the issuer, tax settings, band color and era choice.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;

namespace SeltaVik
{
    public class StdReceiptVM : Bindable
    {

        private Visibility _kingakuVisibility = Visibility.Collapsed;

        private Visibility _syouhizeiVisibility = Visibility.Collapsed;

        private Visibility _inshiVisibility = Visibility.Collapsed;

        private string _jyuryoubi = "";

        private Visibility _creditVisibility = Visibility.Collapsed;

        /// <summary>
        /// Without an initializer this starts at Visible, the first Visibility value, unlike the
        /// other flags.
        /// </summary>
        private Visibility _nyuukinVisibility;

        private Visibility _kariukeVisibility = Visibility.Collapsed;

        private int _zeinukigaku;

        private int _nyuukingaku;

        /// <summary>
        /// Its fields remain null until LoadFromSettings runs.
        /// </summary>
        public StdReceiptVM(IssuePageVM issuePageVM)
        {
            this.IssuePageVM = issuePageVM;
            this.ReceiptData = new ReceiptData(this);
        }

        public IssuePageVM IssuePageVM { get; private set; }

        public ReceiptData ReceiptData { get; private set; }

        /// <summary>
        /// 作成途中で更新ビューを止めるために必要です
        /// </summary>
        public bool EnableUpdateView
        {
            // Write-only switch: each true adds one more subscription, so a second true without a
            // false in between makes UpdateVM run twice per change.
            set
            {
                if (value == true)
                {
                    this.ReceiptData.PropertyChanged += ReceiptData_PropertyChanged;
                }
                else
                {
                    this.ReceiptData.PropertyChanged -= ReceiptData_PropertyChanged;
                }
            }
        }


        /// <summary>
        /// Only the fields UpdateVM reads trigger a recompute; edits to text such as Atena or
        /// Uchiwake1 do not.
        /// </summary>
        private void ReceiptData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "Kingaku"
                || e.PropertyName == "Syouhizeigaku"
                || e.PropertyName == "Jyuryouhouhou"
                || e.PropertyName == "Zeinukisyori"
                || e.PropertyName == "Jyuryoubi"
                || e.PropertyName == "Nengou"
                )
            {
                this.UpdateVM();
            }
        }

        /// <summary>
        /// Resets to a blank form dated today, keeping the number and the persisted issuer, tax,
        /// color and era settings, then runs UpdateVM once. Every field UpdateVM reads with Value
        /// is given a value first.
        /// </summary>
        public void LoadFromSettings()
        {

            this.ReceiptData.Number = Properties.Settings.Default.LastReceiptNumber;
            this.ReceiptData.Atena = "";
            this.ReceiptData.Jyuryouhouhou = 0;
            this.ReceiptData.Kingaku = 0;
            this.ReceiptData.Tadashi = "";
            this.ReceiptData.Jyuryoubi = DateTime.Today;
            this.ReceiptData.Syouhizeiritsu = Properties.Settings.Default.Syouhizeiritsu;
            this.ReceiptData.Syouhizeigaku = 0;
            this.ReceiptData.Zeinukisyori = Properties.Settings.Default.Zeinukisyori;
            this.ReceiptData.Uchiwake1 = "";
            this.ReceiptData.Uchiwake2 = "";
            this.ReceiptData.Hakkousya = Properties.Settings.Default.Hakkousya;
            this.ReceiptData.BandColor = Properties.Settings.Default.BandColor;
            this.ReceiptData.Nengou = Properties.Settings.Default.Nengou;

            this.UpdateVM();
        }

        /// <summary>
        /// The nullable fields read here must already be set, as LoadFromSettings does, or Value
        /// throws.
        /// </summary>
        public void SaveToSettings()
        {
            Properties.Settings.Default.Hakkousya = this.ReceiptData.Hakkousya;
            Properties.Settings.Default.Zeinukisyori = this.ReceiptData.Zeinukisyori.Value;
            Properties.Settings.Default.Syouhizeiritsu = this.ReceiptData.Syouhizeiritsu.Value;
            Properties.Settings.Default.BandColor = this.ReceiptData.BandColor;
            Properties.Settings.Default.Nengou = this.ReceiptData.Nengou.Value;
        }

        /// <summary>
        /// Clears only per-receipt content; number, date, tax rate, tax mode, issuer, color and era
        /// remain. With updates enabled, setting Jyuryouhouhou, Kingaku and Syouhizeigaku each
        /// reruns UpdateVM.
        /// </summary>
        public void ClearRyousyuunaiyou()
        {
            this.ReceiptData.Atena = "";
            this.ReceiptData.Tadashi = "";
            this.ReceiptData.Jyuryouhouhou = 0;
            this.ReceiptData.Kingaku = 0;
            this.ReceiptData.Syouhizeigaku = 0;
            this.ReceiptData.Uchiwake1 = "";
            this.ReceiptData.Uchiwake2 = "";
        }

        /// <summary>
        /// 表示を更新するロジック
        /// </summary>
        public void UpdateVM()
        {
            // 税抜合計金額
            this.Zeinukigaku = this.ReceiptData.Kingaku.Value - this.ReceiptData.Syouhizeigaku.Value;
            // 仮受表示
            if (this.ReceiptData.Zeinukisyori.Value)
            { 
                // Example: Kingaku 54000 and Syouhizeigaku 4000 give Zeinukigaku 50000, so
                // Nyuukingaku is 50000 here and 54000 in the other branch.
                this.KariukeVisibility = Visibility.Visible;
                this.Nyuukingaku = this.Zeinukigaku;
            }
            else
            {
                this.KariukeVisibility = Visibility.Collapsed;
                this.Nyuukingaku = this.ReceiptData.Kingaku.Value;
            }

            // 印紙表示
            if (this.ReceiptData.Jyuryouhouhou != 2 && this.Zeinukigaku >= 50000)
            {
                // The stamp mark shows for payment codes other than 2 when the tax-exclusive
                // amount is at least 50000; the example's 50000 shows it, 49999 would not.
                this.InshiVisibility = Visibility.Visible;
            }
            else
            {
                this.InshiVisibility = Visibility.Collapsed;
            }
            // 金額
            if (this.ReceiptData.Kingaku > 0)
            {
                // Only positive amounts are shown; zero or negative hides the section.
                this.KingakuVisibility = Visibility.Visible;
            }
            else
            {
                this.KingakuVisibility = Visibility.Collapsed;
            }

            // 消費税
            if (this.ReceiptData.Syouhizeigaku > 0)
            {
                this.SyouhizeiVisibility = Visibility.Visible;
            }
            else
            {
                this.SyouhizeiVisibility = Visibility.Collapsed;
            }
            // クレジット
            switch (this.ReceiptData.Jyuryouhouhou)
            {
                // Codes outside 0 to 2, or null, match no case and leave both visibilities as they
                // were.
                case 0:
                    this.CreditVisibility = Visibility.Collapsed;
                    this.NyuukinVisibility = Visibility.Visible;
                    break;
                case 1:
                    this.CreditVisibility = Visibility.Collapsed;
                    this.NyuukinVisibility = Visibility.Collapsed;
                    break;
                case 2:
                    this.CreditVisibility = Visibility.Visible;
                    this.NyuukinVisibility = Visibility.Collapsed;
                    break;
            }

            // 受領日
            this.Jyuryoubi = "";
            // The string was cleared first, so a null date or an era code other than 0 or 1 yields
            // an empty string.
            if(this.ReceiptData.Jyuryoubi != null)
            {
                switch (this.ReceiptData.Nengou)
                {
                    default:
                        break;
                    case 0:
                        // A ja-JP culture with JapaneseCalendar makes g print the era name and y
                        // the year within that era.
                        CultureInfo culture = new CultureInfo("ja-jp");
                        culture.DateTimeFormat.Calendar = new JapaneseCalendar();
                        this.Jyuryoubi = this.ReceiptData.Jyuryoubi.Value.ToString("gy年M月d日", culture);
                        break;
                    case 1:
                        // Uses the current culture; yyyy gives the four-digit year.
                        this.Jyuryoubi = this.ReceiptData.Jyuryoubi.Value.ToString("yyyy年M月d日");
                        break;
                }
                    
                
            }

        }

        public Visibility KingakuVisibility
        {
            get { return _kingakuVisibility; }
            private set { SetProp(ref _kingakuVisibility, value, "KingakuVisibility"); }
        }

        public Visibility SyouhizeiVisibility
        {
            get { return _syouhizeiVisibility; }
            private set { SetProp(ref _syouhizeiVisibility, value, "SyouhizeiVisibility"); }
        }

        public Visibility InshiVisibility
        {
            get { return _inshiVisibility; }
            private set { SetProp(ref _inshiVisibility, value, "InshiVisibility"); }
        }

        public Visibility CreditVisibility
        {
            get { return _creditVisibility; }
            private set { SetProp(ref _creditVisibility, value, "CreditVisibility"); }
        }

        public Visibility NyuukinVisibility
        {
            get { return _nyuukinVisibility; }
            private set { SetProp(ref _nyuukinVisibility, value, "NyuukinVisibility"); }
        }

        public Visibility KariukeVisibility
        {
            get { return _kariukeVisibility; }
            private set { SetProp(ref _kariukeVisibility, value, "KariukeVisibility"); }
        }

        /// <summary>
        /// Negative when Syouhizeigaku exceeds Kingaku; nothing clamps it.
        /// </summary>
        public int Zeinukigaku
        {
            get { return _zeinukigaku; }
            private set { SetProp(ref _zeinukigaku, value, "Zeinukigaku"); }
        }

        public int Nyuukingaku
        {
            get { return _nyuukingaku; }
            private set { SetProp(ref _nyuukingaku, value, "Nyuukingaku"); }
        }

        /// <summary>
        /// Unlike the other outputs, its setter is public, so a binding can overwrite it until the
        /// next UpdateVM.
        /// </summary>
        public string Jyuryoubi
        {
            get { return _jyuryoubi; }
            set { SetProp(ref _jyuryoubi, value, "Jyuryoubi"); }
        }



    }
}

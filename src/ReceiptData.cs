/*
 * Holds the editable contents of one receipt as bindable properties, each set through SetProp. The
 * numeric, flag and date fields are nullable and stay null until StdReceiptVM.LoadFromSettings
 * fills them. That must happen before StdReceiptVM.UpdateVM reads them with Value.
 */
using System;


namespace SeltaVik
{
    public sealed class ReceiptData : Bindable
    {
        // 番号
        private string _number;

        // 宛名
        private string _atena;

        // 但書き
        private string _tadashi;

        // 内訳書1
        private string _uchiwake1;

        // 内訳書2
        private string _uchiwake2;

        // 発行元
        private string _hakkousya;

        // 受領方法
        private int? _jyuryouhouhou = null;

        // 金額
        private int? _kingaku = null;

        // 受領日
        private DateTime? _jyuryoubi = null;

        // 消費税率
        private int? _syouhizeiritsu = null;

        // 消費税額
        private int? _syouhizeigaku = null;

        // 税込表示
        private bool? _zeinukisyori = null;

        // 帯色
        private string _bandColor;

        // 年号
        private int? _nengou = null;

        /// <summary>
        /// Created by the StdReceiptVM constructor, which passes itself as the owner.
        /// </summary>
        public ReceiptData(StdReceiptVM stdReceiptVM)
        {
            this.StdReceiptVM = stdReceiptVM;
        }

        public StdReceiptVM StdReceiptVM { get; private set; }

        /// <summary>
        /// 番号
        /// </summary>
        public string Number
        {
            get { return _number; }
            set { SetProp(ref _number, value, "Number"); }
        }

        /// <summary>
        /// 宛名
        /// </summary>
        public string Atena
        {
            get { return _atena; }
            set { SetProp(ref _atena, value, "Atena"); }
        }

        /// <summary>
        /// 受領方法
        /// </summary>
        public int? Jyuryouhouhou
        {
            // 0, 1 and 2 are the codes StdReceiptVM acts on: 0 shows the deposit line, 1 hides
            // both lines, and 2 shows the credit line and suppresses the stamp mark.
            get { return _jyuryouhouhou; }
            set { SetProp(ref _jyuryouhouhou, value, "Jyuryouhouhou"); }
        }

        /// <summary>
        /// 金額
        /// </summary>
        public int? Kingaku
        {
            // Tax-inclusive total; StdReceiptVM subtracts Syouhizeigaku from it to get the
            // tax-exclusive amount.
            get { return _kingaku; }
            set { SetProp(ref _kingaku, value, "Kingaku"); }
        }

        /// <summary>
        /// 但書き
        /// </summary>
        public string Tadashi
        {
            get { return _tadashi; }
            set { SetProp(ref _tadashi, value, "Tadashi"); }
        }

        /// <summary>
        /// 受領日
        /// </summary>
        public DateTime? Jyuryoubi
        {
            // A change here reruns StdReceiptVM.UpdateVM, which reformats the date string.
            get { return _jyuryoubi; }
            set { SetProp(ref _jyuryoubi, value, "Jyuryoubi"); }
        }

        /// <summary>
        /// 消費税率
        /// </summary>
        public int? Syouhizeiritsu
        {
            get { return _syouhizeiritsu; }
            set { SetProp(ref _syouhizeiritsu, value, "Syouhizeiritsu"); }
        }

        /// <summary>
        /// 消費税額
        /// </summary>
        public int? Syouhizeigaku
        {
            // StdReceiptVM reads this amount as given and never derives it from Syouhizeiritsu;
            // above 0 it shows the tax line.
            get { return _syouhizeigaku; }
            set { SetProp(ref _syouhizeigaku, value, "Syouhizeigaku"); }
        }

        /// <summary>
        /// 税込表示
        /// </summary>
        public bool? Zeinukisyori
        {
            // When true, StdReceiptVM shows the provisional-receipt mark and uses the
            // tax-exclusive amount as the deposited amount.
            get { return _zeinukisyori; }
            set { SetProp(ref _zeinukisyori, value, "Zeinukisyori"); }
        }

        /// <summary>
        /// 内訳書１
        /// </summary>
        public string Uchiwake1
        {
            get { return _uchiwake1; }
            set { SetProp(ref _uchiwake1, value, "Uchiwake1"); }
        }

        /// <summary>
        /// 内訳書２
        /// </summary>
        public string Uchiwake2
        {
            get { return _uchiwake2; }
            set { SetProp(ref _uchiwake2, value, "Uchiwake2"); }
        }

        /// <summary>
        /// 発行元
        /// </summary>
        public string Hakkousya
        {
            get { return _hakkousya; }
            set { SetProp(ref _hakkousya, value, "Hakkousya"); }
        }

        /// <summary>
        /// Loaded from and saved to the BandColor setting, which defaults to Silver.
        /// </summary>
        public string BandColor
        {
            get { return _bandColor; }
            set { SetProp(ref _bandColor, value, "BandColor"); }
        }

        /// <summary>
        /// 年号
        /// </summary>
        public int? Nengou
        {
            // 0 formats the receipt date with the Japanese era calendar and 1 with the Western
            // year; any other value leaves the formatted date empty.
            get { return _nengou; }
            set { SetProp(ref _nengou, value, "Nengou"); }
        }

    }

}

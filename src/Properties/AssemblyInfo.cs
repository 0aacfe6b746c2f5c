using System.Runtime.InteropServices;

// 二重起動防止とライセンスキーのメモリマップトファイル名に使う
[assembly: Guid("b0a0d8ad-38ea-4971-9f24-fc675231d305")]

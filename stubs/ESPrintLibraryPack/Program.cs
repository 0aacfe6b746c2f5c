// 印刷ライブラリ ESPrintLibrary の代替（スタンドイン）を梱包するツール。
// 使い方: ESPrintLibraryPack SeltaVik.exe ESPrintLibraryInner.dll 出力ファイル
// IssuePageVM.PrintCmdExecute が復号できるよう、同じ式で SeltaVik.exe から鍵と IV を求めて暗号化する。
// 鍵と IV は実行中のランタイムで決まるので、SeltaVik.exe を動かすのと同じランタイムで実行すること。
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

namespace ESPrintLibraryPack
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            Assembly a = Assembly.LoadFrom(args[0]);
            byte[] aes256IV;
            byte[] aes256key;
            using (var md5cs = new MD5CryptoServiceProvider())
            {
                aes256IV = md5cs.ComputeHash(a.GetType().GUID.ToByteArray());
            }
            using (var hashS = new SHA256CryptoServiceProvider())
            {
                aes256key = hashS.ComputeHash(a.GetModule(a.ManifestModule.Name).ModuleVersionId.ToByteArray());
            }
            using (var aesCs = new AesCryptoServiceProvider())
            {
                aesCs.Mode = CipherMode.CBC;
                aesCs.Padding = PaddingMode.PKCS7;
                using (var aesEncrypter = aesCs.CreateEncryptor(aes256key, aes256IV))
                {
                    var inner = File.ReadAllBytes(args[1]);
                    File.WriteAllBytes(args[2], aesEncrypter.TransformFinalBlock(inner, 0, inner.Length));
                }
            }
        }
    }
}

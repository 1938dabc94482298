using System.Security.Cryptography;

public class SDUtil {
    /// <summary>
    /// Lower-case hex MD5, the form the server and the .md5 files use.
    /// </summary>
    public static string Md5Sum(byte[] data) {
        return System.Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant();
    }
}

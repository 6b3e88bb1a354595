/*
 * Common contract callers use to encrypt strings or transform raw bytes.
 */
namespace TalveTor.Licensing.Algorithms
{
    public interface IAlgorithm
    {
        string Decrypt(string source);
        string Encrypt(string source);
        byte[] Transform(byte[] data, TalveTor.Licensing.Enums.TransformMode mode);
    }
}

/*
 * Gives each cipher a shared string API: Encrypt turns text into UTF-8 bytes, runs the subclass's
 * Transform and returns Base64, and Decrypt undoes those steps in reverse order. Subclasses supply
 * only the key setup and the byte transform.
 */
using System;
using System.Text;
using TalveTor.Licensing.Enums;

namespace TalveTor.Licensing.Algorithms
{
    public abstract class BaseAlgorithm : IAlgorithm
    {
        public BaseAlgorithm(string secretKey, AlgorithmHash hash)
        {
            // Initialize runs here, before the subclass constructor body, so key state must be set
            // inside Initialize and not in the derived constructor.
            Initialize(secretKey, hash);
        }

        protected abstract void Initialize(string secretKey, AlgorithmHash hash);

        public string Decrypt(string source)
        {
            string result = null;
            if (!string.IsNullOrEmpty(source))
            {
                byte[] buffer = Convert.FromBase64String(source);
                result = System.Text.Encoding.UTF8.GetString(Transform(buffer, TransformMode.Decrypt));
            }
            return result;
        }

        public string Encrypt(string source)
        {
            string result = null;
            if (!string.IsNullOrEmpty(source))
            {
                byte[] buffer = System.Text.Encoding.UTF8.GetBytes(source);
                result = Convert.ToBase64String(Transform(buffer, TransformMode.Encrypt));
            }
            return result;
        }

        public abstract byte[] Transform(byte[] data, TransformMode mode);
    }
}

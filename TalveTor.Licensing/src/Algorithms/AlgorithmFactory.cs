/*
 * Maps an AlgorithmType to the IAlgorithm implementation built from the same secret key and hash
 * choice.
 */
using TalveTor.Licensing.Enums;
using TalveTor.Licensing.Algorithms;

namespace TalveTor.Licensing.Algorithms
{
    public static class AlgorithmFactory
    {
        public static IAlgorithm Create(AlgorithmType algorithm, string secretKey, AlgorithmHash hash)
        {
            switch (algorithm)
            {
                case AlgorithmType.DES:
					return new DESAlgorithm(secretKey, hash);
                case AlgorithmType.Rijndael:
					return new RijndaelAlgorithm(secretKey, hash);
                case AlgorithmType.TripleDES:
                    return new TripleDESAlgorithm(secretKey, hash);
                // Any value without a case returns null, so callers must check the result before
                // use.
                default:
                    return null;
            }
        }
    }
}

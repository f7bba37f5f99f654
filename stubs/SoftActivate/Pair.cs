// Stand-in for the SoftActivate licensing SDK's Pair (not served): the two halves r and s of a signature.
namespace SoftActivate.Licensing
{
    internal class Pair
    {
        public BigInt r = new BigInt();
        public BigInt s = new BigInt();
    }
}

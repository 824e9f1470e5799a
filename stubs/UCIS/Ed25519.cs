// Stands in for the UCIS library (UCIS.NaCl.v2), which no registry serves: the Ed25519 key pair
// and signature check that ARClient calls, handing the work on to BouncyCastle.
using System;
using Org.BouncyCastle.Math.EC.Rfc8032;

namespace UCIS.NaCl.v2
{
    public class ed25519keypair
    {
        private readonly byte[] seed;

        public byte[] PublicKey { get; private set; }

        /// <summary>
        /// Makes the key pair from its 32-byte secret seed.
        /// </summary>
        public ed25519keypair(byte[] seed)
        {
            if (seed == null || seed.Length != Ed25519.SecretKeySize)
                throw new ArgumentException("Incorrect seed length", "seed");
            this.seed = (byte[])seed.Clone();
            PublicKey = new byte[Ed25519.PublicKeySize];
            Ed25519.GeneratePublicKey(this.seed, 0, PublicKey, 0);
        }

        /// <summary>
        /// Signs count bytes of buffer from offset on; returns the 64-byte signature.
        /// </summary>
        public byte[] GetSignature(byte[] buffer, int offset, int count)
        {
            byte[] sig = new byte[Ed25519.SignatureSize];
            Ed25519.Sign(seed, 0, PublicKey, 0, buffer, offset, count, sig, 0);
            return sig;
        }
    }

    public static class ed25519
    {
        public static bool VerifySignature(ArraySegment<byte> message, ArraySegment<byte> signature, byte[] publicKey)
        {
            if (signature.Count != Ed25519.SignatureSize || publicKey.Length != Ed25519.PublicKeySize)
                return false;
            return Ed25519.Verify(signature.Array, signature.Offset, publicKey, 0, message.Array, message.Offset, message.Count);
        }
    }
}

/*
 * Helpers for RSA keys and X.509 certificates that move between BouncyCastle and the .NET crypto
 * types. Key material crosses between the two through the ConvertKey pair. Certificates are built
 * with BouncyCastle generators and then wrapped as X509Certificate2. To extend a chain, the code
 * finds its last certificate that holds a private key and uses it to sign a new certificate from a
 * CSR. It then returns the chain with keys stripped and the new certificate appended. SignData and
 * VerifyData are the extension methods IssuedLicense uses to sign and check license files.
 */
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Prng;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.X509;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Shared.License
{
    public static class LicenseTools
    {
        /// <summary>
        /// Default signature algorithm name for CSRs and generated certificates; BouncyCastle's
        /// Asn1SignatureFactory resolves it.
        /// </summary>
        private const string SIGNATURE_ALGORITHM = "SHA512WITHRSA";
        private static readonly DerObjectIdentifier LICENSE_REQUEST_ID = new DerObjectIdentifier("1.1.1.1.3");

        public static X509Certificate2Collection ImportCertificateCollection(string file, bool bExportable = false)
        {
            // Exportable matters for CorrectPrivateKey and ConvertKey, which export the private
            // key parameters; on a non-exportable key those exports throw.
            var flag = bExportable ? X509KeyStorageFlags.Exportable : X509KeyStorageFlags.DefaultKeySet; //  https://support.microsoft.com/en-us/help/950090/x509certificate-cannot-be-exported-as-an-xml-string-error-when-you-ru 

            var result = new X509Certificate2Collection();
            // The PFX is read with an empty password and PersistKeySet, so the imported key is
            // kept in the key store.
            result.Import(file, "", X509KeyStorageFlags.PersistKeySet | flag);
            return result;
        }

        public static X509Certificate2Collection ImportCertificateCollection(byte[] file, bool bExportable = false)
        {
            // Same flag choice as the file overload, for PFX bytes already in memory.
            var flag = bExportable ? X509KeyStorageFlags.Exportable : X509KeyStorageFlags.DefaultKeySet; //  https://support.microsoft.com/en-us/help/950090/x509certificate-cannot-be-exported-as-an-xml-string-error-when-you-ru 

            var result = new X509Certificate2Collection();
            result.Import(file, "", X509KeyStorageFlags.PersistKeySet | flag);
            return result;
        }

        public static X509Certificate2Collection CorrectCryptographicProvider(this X509Certificate2Collection certs, bool bExportable)
        {
            // Builds a new collection from each certificate's result, keeping the original order.
            var list = new System.Collections.Generic.List<X509Certificate2>();
            var enumerator = certs.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var cert = enumerator.Current;
                list.Add(cert.CorrectCryptographicProvider(bExportable));
            }

            return new X509Certificate2Collection(list.ToArray());
        }

        public static X509Certificate2 CorrectCryptographicProvider(this X509Certificate2 cert, bool bExportable)
        {
            // Returns the given certificate itself, so the collection overload yields the same
            // certificate objects in a new collection.
            return cert;
        }

        private static AsymmetricAlgorithm CorrectPrivateKey(this AsymmetricAlgorithm privateKey)
        {
            // Only a Windows CryptoAPI RSA key is rebuilt; any other key, including RSA keys on
            // other platforms, passes through unchanged.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)&&
                privateKey is RSACryptoServiceProvider rsaPriv)
            {
                try
                {
                    // Exporting with private parameters requires an exportable key, for example
                    // one imported with bExportable set.
                    string rsaPrivateKeyXml = rsaPriv.ToXmlString(true);
                    var newRsa = new RSACryptoServiceProvider(new CspParameters
                    {
                        ProviderType = 24, // PROV_RSA_AES
                        ProviderName = "Microsoft Enhanced RSA and AES Cryptographic Provider", // Enhanced CSP!
                    });
                    // The copied key lives in a new container of the named provider; the original
                    // key object is left untouched.
                    newRsa.FromXmlString(rsaPrivateKeyXml);
                    return newRsa;
                }
                catch (Exception)
                {
                    throw;
                }
            }

            return privateKey;
        }

        /// <summary>
        /// Signs data using private key.
        /// </summary>
        /// <param name="hashAlg">Name of hashing algorithm to use. Will be passed to HashAlgorithmName static struct. Usually SHA512.</param>
        public static byte[] SignData(this AsymmetricAlgorithm privKey, byte[] data, string hashAlg)
        {
            // Signing uses the possibly rebuilt key; the caller's object is not replaced.
            privKey = privKey.CorrectPrivateKey();

            if (privKey is RSA rsa)
            {
                HashAlgorithmName alg;
                // Lower-casing lets sha256 and sha512 match in any casing; any other name, such as
                // SHA384, is passed on exactly as written. A null name throws here.
                switch (hashAlg.ToLower())
                {
                    case "sha256":
                        alg = HashAlgorithmName.SHA256;
                        break;
                    case "sha512":
                        alg = HashAlgorithmName.SHA512;
                        break;
                    default:
                        alg = new HashAlgorithmName(hashAlg);
                        break;
                }
                // Uses PKCS#1 v1.5 padding; VerifyData must use the same padding and hash to
                // accept the result.
                return rsa.SignData(data, alg, RSASignaturePadding.Pkcs1);
            }
            throw new CryptographicException($"Unexpected private key class: {privKey.GetType()}");
        }

        /// <summary>
        /// Verifies data signature using public key.
        /// </summary>
        /// <param name="hashAlg">Name of hashing algorithm to use. Will be passed to HashAlgorithmName static struct. Usually SHA512.</param>
        public static bool VerifyData(this AsymmetricAlgorithm pubKey, byte[] data, string hashAlg, byte[] signature)
        {
            if (pubKey is RSA rsa)
            {
                // Unlike SignData, the name is not normalized here, which is why Deserialize
                // resets it to the canonical SHA256 first.
                return rsa.VerifyData(data, signature, new HashAlgorithmName(hashAlg), RSASignaturePadding.Pkcs1);
            }
            throw new CryptographicException($"Unexpected private key class: {pubKey.GetType()}");
        }

        /// <summary>
        /// Generates an RSA key pair of keyStrength bits, 4096 by default, and a PKCS#10 request
        /// for subjectName, signed with the new private key and carrying no attributes. The private
        /// key is returned as a .NET key through ConvertKey, so it can later be attached to the
        /// issued certificate with WithPrivateKey.
        /// </summary>
        public static (Pkcs10CertificationRequest csr, AsymmetricAlgorithm key) GenerateCertificateSignRequest(string subjectName, int keyStrength = 4096, string signatureAlgorithm = SIGNATURE_ALGORITHM)
        {
            var rnd = new SecureRandom(new CryptoApiRandomGenerator());

            var subject = new X509Name(subjectName);
            var keyParams = new KeyGenerationParameters(rnd, keyStrength);
            var kpGen = new RsaKeyPairGenerator();

            kpGen.Init(keyParams);
            var kp = kpGen.GenerateKeyPair();

            Asn1Set attributes = null;

            var csr = new Pkcs10CertificationRequest(
                new Asn1SignatureFactory(signatureAlgorithm, kp.Private),
                subject,
                kp.Public,
                attributes);

            return (csr, ConvertKey(kp.Private));
        }

        public static X509Certificate2 GenerateCertificate(Pkcs10CertificationRequest csr, X509Certificate2 issuer, bool cA = false)
        {
            var info = csr.GetCertificationRequestInfo();
            var issuerKey = issuer.PrivateKey;
            var rnd = new SecureRandom(new CryptoApiRandomGenerator());

            // The new certificate is signed with the issuer's private key, converted to
            // BouncyCastle form, using the same algorithm OID the CSR was signed with.
            var signatureFactory = new Asn1SignatureFactory(csr.SignatureAlgorithm.Algorithm.Id, issuerKey.ConvertKey(), rnd);

            var certGen = new X509V3CertificateGenerator();

            // Random serial number between 1 and Int64.MaxValue.
            BigInteger serialNumber = BigIntegers.CreateRandomInRange(BigInteger.One, BigInteger.ValueOf(Int64.MaxValue), rnd);
            certGen.SetSerialNumber(serialNumber);
            certGen.SetPublicKey(csr.GetPublicKey());
            certGen.SetSubjectDN(info.Subject);
            // The issuer name is parsed from the .NET Subject string of the issuing certificate.
            certGen.SetIssuerDN(new X509Name(issuer.Subject));
            // Validity starts at today's UTC midnight and ends six years later on the same
            // calendar date.
            var utcNow = DateTime.UtcNow.Date;
            certGen.SetNotBefore(utcNow);
            certGen.SetNotAfter(utcNow.AddYears(6));
            // Basic constraints are marked critical; cA decides whether the new certificate may
            // itself issue certificates.
            certGen.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(cA));

            return new X509Certificate2(DotNetUtilities.ToX509Certificate(certGen.Generate(signatureFactory)));
        }

        /// <summary>
        /// Depth-first search. If id appears directly in this sequence, it returns the first
        /// element of type T from that same sequence. Otherwise it searches each nested sequence in
        /// order and returns the first hit, or null when none matches. With T as
        /// DerObjectIdentifier, it returns the first OID in the matching sequence, which may be id
        /// itself.
        /// </summary>
        private static T GetAsn1ObjectRecursive<T>(DerSequence sequence, DerObjectIdentifier id) where T : Asn1Object
        {
            if (sequence.OfType<DerObjectIdentifier>().Any(o => o.Equals(id)))
            {
                return sequence.OfType<T>().FirstOrDefault();
            }

            foreach (var innerSequence in sequence.OfType<DerSequence>())
            {
                var t = GetAsn1ObjectRecursive<T>(innerSequence, id);
                if (t != null)
                    return t;
            }

            return null;
        }

        public static RSACryptoServiceProvider ConvertPrivateKey(RsaPrivateCrtKeyParameters privKeyParams)
        {
            // On Windows the BouncyCastle conversion is used when it yields a CryptoAPI provider;
            // otherwise the CRT parameters are copied by hand.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)&& DotNetUtilities.ToRSA(privKeyParams) is RSACryptoServiceProvider privRsaParams)
            {
                return privRsaParams;
            }

            // Each BigInteger becomes big-endian bytes without a sign byte; Exponent receives the
            // public exponent and D the private one.
            var keyParams = new RSAParameters
            {
                Modulus = privKeyParams.Modulus.ToByteArrayUnsigned(),
                P = privKeyParams.P.ToByteArrayUnsigned(),
                Q = privKeyParams.Q.ToByteArrayUnsigned(),
                DP = privKeyParams.DP.ToByteArrayUnsigned(),
                DQ = privKeyParams.DQ.ToByteArrayUnsigned(),
                InverseQ = privKeyParams.QInv.ToByteArrayUnsigned(),
                D = privKeyParams.Exponent.ToByteArrayUnsigned(),
                Exponent = privKeyParams.PublicExponent.ToByteArrayUnsigned()
            };

            var privateKey = new RSACryptoServiceProvider();
            privateKey.ImportParameters(keyParams);

            return privateKey;
        }

        public static RSACryptoServiceProvider PublicKeyFromPemFile(string filePath)
        {
            using (TextReader txtReader = new StringReader(File.ReadAllText(filePath)))
            {
                // Reads the first PEM object in the file, which must be an RSA key, or the cast
                // throws InvalidCastException.
                RsaKeyParameters o = (RsaKeyParameters)new PemReader(txtReader).ReadObject();

                // Only modulus and exponent are imported, so the returned provider holds a public
                // key despite the local variable's name.
                var keyParams = new RSAParameters
                {
                    Modulus = o.Modulus.ToByteArrayUnsigned(),
                    Exponent = o.Exponent.ToByteArrayUnsigned(),
                };

                var privateKey = new RSACryptoServiceProvider();
                privateKey.ImportParameters(keyParams);

                return privateKey;
            }
        }

        public static AsymmetricAlgorithm ConvertKey(this AsymmetricKeyParameter pkey)
        {
            // Only RSA private CRT parameters convert; a public key or any other key type yields
            // null.
            if (pkey is RsaPrivateCrtKeyParameters privRsaKeyPrams)
            {
                return ConvertPrivateKey(privRsaKeyPrams);
            }

            return null;
        }

        public static AsymmetricKeyParameter ConvertKey(this AsymmetricAlgorithm pkey)
        {
            try
            {
                // Goes through the full key pair, so the key must expose exportable private
                // parameters; non-RSA keys yield null.
                if (pkey is RSA rsaParams)
                {
                    return DotNetUtilities.GetRsaKeyPair(rsaParams).Private;
                }

                return null;
            }
            catch (Exception)
            {
                // Breaks into an attached debugger before rethrowing, so a failed export can be
                // inspected in place.
                if (Debugger.IsAttached)
                    Debugger.Break();
                throw;
            }
        }

        public static X509Certificate2 WithPrivateKey(this X509Certificate2 cert, AsymmetricAlgorithm privateKey)
        {
            // The DER export carries no private key, so the copy starts keyless and then receives
            // privateKey; passing null keeps it keyless.
            var newCert = new X509Certificate2(cert.Export(X509ContentType.Cert));
            try
            {
                newCert.PrivateKey = privateKey;
            }
            catch (PlatformNotSupportedException) when (privateKey != null)
            {
                // Mono cannot attach a key to a certificate: the pair goes through a PKCS#12 store.
                var store = new Pkcs12StoreBuilder().Build();
                // Where direct assignment is unsupported, the certificate and key are packed into
                // an in-memory PKCS#12 store under the alias key with an empty password, then
                // reloaded as exportable.
                store.SetKeyEntry("key", new AsymmetricKeyEntry(privateKey.ConvertKey()), new[] { new X509CertificateEntry(DotNetUtilities.FromX509Certificate(cert)) });
                var pfx = new MemoryStream();
                store.Save(pfx, new char[0], new SecureRandom());
                newCert = new X509Certificate2(pfx.ToArray(), "", X509KeyStorageFlags.Exportable);
            }
            catch (PlatformNotSupportedException)
            {
                // the exported copy already has no key
            }

            return newCert;
        }

        public static X509Certificate2 WithoutPrivateKey(this X509Certificate2 cert)
        {
            // A keyless certificate is returned as is; otherwise a keyless copy is returned and
            // the original keeps its key.
            if (!cert.HasPrivateKey)
                return cert;

            return cert.WithPrivateKey(null);
        }

        /// <summary>
        /// Creates a self-signed certificate: subject and issuer are both subjectName, and the
        /// subject's own private key signs it. A key pair of keyStrength bits is generated unless
        /// subjectKeyPair is given. Validity runs two years from today's UTC midnight, and the
        /// returned certificate carries the private key.
        /// </summary>
        public static X509Certificate2 GenerateCACertificate(string subjectName, bool cA, int keyStrength = 4096, string signatureAlgorithm = SIGNATURE_ALGORITHM, AsymmetricCipherKeyPair subjectKeyPair = null)
        {
            var rnd = new SecureRandom(new CryptoApiRandomGenerator());

            if (subjectKeyPair == null)
            {
                var keyParams = new KeyGenerationParameters(rnd, keyStrength);
                var kpGen = new RsaKeyPairGenerator();

                kpGen.Init(keyParams);
                subjectKeyPair = kpGen.GenerateKeyPair();
            }

            DateTime utcNow = DateTime.UtcNow.Date;
            DateTime expiryDate = utcNow.AddYears(2);

            var cert = GenerateCertificate(
                new X509Name(subjectName),
                new X509Name(subjectName),
                subjectKeyPair.Private,
                subjectKeyPair.Public,
                utcNow,
                expiryDate,
                cA,
                signatureAlgorithm);

            var certWithKey = cert.WithPrivateKey(subjectKeyPair.Private.ConvertKey());

            return certWithKey;
        }

        public static X509Certificate2 GenerateCertificate(
            X509Name subjectDN,
            X509Name issuerDN,
            AsymmetricKeyParameter issuerPrivKey,
            AsymmetricKeyParameter subjectPubKey,
            DateTime notBefore,
            DateTime notAfter,
            bool cA,
            string signatureAlgorithm = SIGNATURE_ALGORITHM)
        {
            // Shared builder: random serial, the given names and dates, critical basic constraints
            // from cA, and a signature by issuerPrivKey. No private key is attached to the result.
            SecureRandom random = new SecureRandom(new CryptoApiRandomGenerator());

            var certificateGenerator = new X509V3CertificateGenerator();
            var serialNumber = BigIntegers.CreateRandomInRange(BigInteger.One, BigInteger.ValueOf(Int64.MaxValue), random);
            certificateGenerator.SetSerialNumber(serialNumber);

            var signatureFactory = new Asn1SignatureFactory(signatureAlgorithm, issuerPrivKey, random);
            certificateGenerator.SetIssuerDN(issuerDN);
            certificateGenerator.SetSubjectDN(subjectDN);
            certificateGenerator.SetNotBefore(notBefore);
            certificateGenerator.SetNotAfter(notAfter);
            certificateGenerator.SetPublicKey(subjectPubKey);
            BasicConstraints cAConstraint = new BasicConstraints(cA);

            certificateGenerator.AddExtension(X509Extensions.BasicConstraints.Id, true, cAConstraint);

            return new X509Certificate2(DotNetUtilities.ToX509Certificate(certificateGenerator.Generate(signatureFactory)));
        }

        public static (X509Certificate2 certificate, AsymmetricKeyParameter privateKey) GenerateSelfSignedCertificate(
            string subjectName,
            string issuerName,
            AsymmetricKeyParameter issuerPrivKey,
            bool cA,
            int keyStrength = 4096,
            string signatureAlgorithm = SIGNATURE_ALGORITHM
            )
        {

            // Create the subject key pair
            var subjectKeyPairGenerator = new RsaKeyPairGenerator();
            // The subject key pair is generated here, so the certificate is signed by the caller's
            // issuerPrivKey under issuerName, never by the returned key.
            subjectKeyPairGenerator.Init(new KeyGenerationParameters(new SecureRandom(new CryptoApiRandomGenerator()), keyStrength));
            var subjectKeyPair = subjectKeyPairGenerator.GenerateKeyPair();
            DateTime utcNow = DateTime.UtcNow.Date;
            DateTime expiryDate = utcNow.AddYears(2);

            var cert = GenerateCertificate(
                new X509Name(subjectName),
                new X509Name(issuerName),
                issuerPrivKey,
                subjectKeyPair.Public,
                utcNow,  // <- valid From
                expiryDate,
                cA,
                signatureAlgorithm);

            // The certificate comes back without a key; the BouncyCastle private key is returned
            // beside it for the caller to attach or store.
            return (cert, subjectKeyPair.Private);
        }

        public static X509Certificate2Collection CreateCertificate(
            X509Certificate2Collection certChain,
            Pkcs10CertificationRequest csr,
            bool cA = false)
        {
            // certChain must contain at least one certificate with a private key, or
            // InvalidParameterException is thrown.
            X509Certificate2 signCert = null;

            // Scans from the end, so the last certificate holding a private key signs; for a root
            // and an intermediate that both have keys, the intermediate is chosen.
            for (int i = certChain.Count - 1; i >= 0; i--)
            {
                var c = certChain[i];
                if (c.HasPrivateKey)
                {
                    signCert = c;
                    break;
                }
            }

            if (signCert == null)
                throw new InvalidParameterException("No issuer certificate found");

            var cert = GenerateCertificate(csr, signCert, cA);

            // The returned chain copies every input certificate without its private key and
            // appends the new, keyless certificate last.
            var chain = new X509Certificate2Collection();
            var enumerator = certChain.GetEnumerator();
            while (enumerator.MoveNext())
            {
                X509Certificate2 current = enumerator.Current;
                chain.Add(current.WithPrivateKey(null));
            }
            chain.Add(cert);

            return chain;
        }

        public static X509Certificate2Collection CreateCertificate(
            X509Certificate2Collection certChain,
            string subjectName,
            string filename,
            bool cA)
        {
            X509Certificate2 signCert = null;

            // Checked here as well, so a missing issuer fails before the costly 4096-bit key
            // generation below.
            for (int i = certChain.Count - 1; i >= 0; i--)
            {
                var c = certChain[i];
                if (c.HasPrivateKey)
                {
                    signCert = c;
                    break;
                }
            }

            if (signCert == null)
                throw new InvalidParameterException("No issuer certificate found");

            var (csr, certKey) = GenerateCertificateSignRequest(subjectName, 4096, SIGNATURE_ALGORITHM);
            var chain = CreateCertificate(certChain, csr, cA);
            // The new certificate sits last in the chain, and only it receives the freshly
            // generated private key.
            chain[chain.Count - 1] = chain[chain.Count - 1].WithPrivateKey(certKey);

            // A null or blank filename skips writing; otherwise the whole chain, carrying that one
            // key, is saved as a PFX without a password.
            if (!String.IsNullOrWhiteSpace(filename))
            {
                File.WriteAllBytes(filename, chain.ToPfxFile());
            }

            return chain;
        }

        public static byte[] ToPfxFile(this X509Certificate2Collection chain)
        {
            // Exports every certificate in the collection into one PFX blob with no password.
            return chain.Export(X509ContentType.Pfx);
        }

        public static string GetPublicKeyPemShortened(this X509Certificate2 cert)
        {
            // Returns the certificate's public key as a single line of PEM body text.
            var pubKey = DotNetUtilities.FromX509Certificate(cert).GetPublicKey();
            using (var textWriter = new StringWriter())
            {
                var pemWriter = new PemWriter(textWriter);
                pemWriter.WriteObject(pubKey);
                textWriter.Flush();

                // Splits into trimmed, non-blank lines; the first and last, the BEGIN and END
                // armor lines, are removed next. For example, a header, three Base64 lines and a
                // footer give those three lines joined with no separator.
                var fileLines = textWriter.ToString().Split('\n').Select(s => s.Trim()).Where(p => !String.IsNullOrWhiteSpace(p)).ToList();
                fileLines.RemoveAt(0);
                fileLines.RemoveAt(fileLines.Count - 1);
                return string.Join("", fileLines);
            }
        }


    }
}

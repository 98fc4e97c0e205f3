/*
 * Reads an encrypted, compressed result file and parses it into a ResultBatch through the base
 * LegacyResultSerializer. The binary header at the front of the stream is read before decryption.
 * Together with the certificate factory, it yields the decryptor that CryptDeflateStream applies
 * to the rest of the stream. Deserialize also hands the file a GenerateDebugFile delegate, which
 * writes the header and the decrypted body to a separate file and deletes that file if a listed
 * exception occurs. Both methods log the listed exception types with the file name and return null
 * or false instead of throwing.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Engines;
using MELRERO.Engines.Crypto;
using MELRERO.Engines.ResultEntities;

namespace MELRERO.Services.Import.BatchImporter
{
    internal sealed class EncryptedCompressedSerializer<TDataContract> : LegacyResultSerializer<TDataContract>
        where TDataContract : MachineResult
    {
        /// <summary>
        /// Handed unchanged to SymmetricAlgorithmFactory.CreateDecryptor along with each file's
        /// header.
        /// </summary>
        readonly Func<string, X509Certificate2> _certificateFactory;

        public EncryptedCompressedSerializer(IResultXmlSerializer<TDataContract> serializer,
            Func<string, X509Certificate2> certificateFactory)
            : base(serializer)
        {
            _certificateFactory = certificateFactory;
        }

        public override ResultBatch<TDataContract> Deserialize(ResultFile file)
        {
            Argument.NotNull(file, "file");

            // The delegate is bound to this instance, so a debug copy made through the file
            // decrypts with the same certificate factory.
            file.GenerateDebugFile = GenerateDebugFile;

            try
            {
                using (Stream encryptedResultStream = file.OpenResultStream())
                {
                    if (encryptedResultStream == null)
                        return null;

                    BinaryHeader encryptedResultHeader = BinaryHeader.Read(encryptedResultStream);
                    using (var decryptingStream = new CryptDeflateStream(
                        SymmetricAlgorithmFactory.CreateDecryptor(encryptedResultHeader, _certificateFactory),
                        encryptedResultStream))
                    {
                        ResultBatch<TDataContract> results = ParseResultBatch(file, decryptingStream, encryptedResultHeader);
                        // A null batch leaves the using block first, so the decrypting stream is
                        // disposed before the error is logged.
                        if (results != null)
                            return results;
                    }

                    Trace.Out().Error("Result document with id '{0}' cannot be parsed.", file.Id);
                }
            }
            catch (ArgumentException exc)
            {
                // Each catch logs the exception with the file name and falls through to return
                // null.
                Trace.Out().Error(exc, file.Name);
            }
            catch (InvalidDataException exc)
            {
                Trace.Out().Error(exc, file.Name);
            }
            catch (System.Security.Cryptography.CryptographicException exc)
            {
                Trace.Out().Error(exc, file.Name);
            }
            catch (FormatException exc)
            {
                Trace.Out().Error(exc, file.Name);
            }
            catch (XmlException exc)
            {
                Trace.Out().Error(exc, file.Name);
            }

            return null;
        }

        bool GenerateDebugFile(ResultFile file, String outputFile)
        {
            TraceInfo info = Trace.Out();
            info.Information("Creating decrypted form of result for debugging; saving as '{0}'.",
                outputFile);

            try
            {
                using (Stream encryptedResultStream = file.OpenResultStream())
                {
                    if (encryptedResultStream == null)
                    {
                        info = Trace.Out();
                        info.Error("Failed to open result '{0}'.", file.Name);
                        return false;
                    }
                    using (FileStream decryptedStream = File.OpenWrite(outputFile))
                    {
                        // The output file is created before the header is read, so a caught
                        // failure from here on leaves a file that the delete below removes.
                        BinaryHeader encryptedResultHeader = BinaryHeader.Read(encryptedResultStream);
                        using (var decryptingStream = new CryptDeflateStream(
                            SymmetricAlgorithmFactory.CreateDecryptor(encryptedResultHeader, _certificateFactory),
                            encryptedResultStream))
                        {
                            // The header is copied unchanged ahead of the body read through the
                            // decrypting stream, so the debug file keeps the source's layout with
                            // a decrypted payload.
                            BinaryHeader.Write(encryptedResultHeader, decryptedStream);

                            decryptingStream.CopyTo(decryptedStream);
                            return true;
                        }

                    }
                }
            }
            catch (ArgumentException exc)
            {
                info = Trace.Out();
                info.Error(exc, file.Name);
            }
            catch (InvalidDataException exc)
            {
                info = Trace.Out();
                info.Error(exc, file.Name);
            }
            catch (System.Security.Cryptography.CryptographicException exc)
            {
                info = Trace.Out();
                info.Error(exc, file.Name);
            }
            catch (FormatException exc)
            {
                info = Trace.Out();
                info.Error(exc, file.Name);
            }

            // Reached only after a caught exception; the null-stream path returns before the
            // output file is opened, so it never gets here.
            File.Delete(outputFile);
            return false;
        }
    }
}

/*
 * Declares the licensing status codes, key encodings, field types and callback delegates, with no
 * logic of its own.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;


namespace SoftActivate.Licensing
{
    #region activation.h

    /// <summary>
    /// Signature for a hashing routine that takes data and hashedData arrays, each with its bit
    /// length, and returns a uint.
    /// </summary>
    internal delegate uint HashCallback(uint[] data, uint dataBits, uint[] hashedData, uint hashBits);

    /// <summary>
    /// Values are explicit and skip from 0 to 12, so casting any other integer gives an unnamed
    /// value.
    /// </summary>
    public enum LICENSE_STATUS
    {
        Valid = 0,
        InvalidHardwareId = 12,
        Expired = 13,
        InvalidActivationKey = 14,
    };

    #endregion

    #region LicenseKeyHandler.h

    /// <summary>
    /// Success is zero and later members count up implicitly, so inserting a member shifts every
    /// code after it.
    /// </summary>
    public enum LicenseKeyStatus
    {
        Success = 0,
        GenericError,
        OutOfMemory,
        FieldNotFound,
        BufferTooSmall,
        InvalidXml,
        InvalidLicenseKey,
        InvalidKeyEncoding,
        InvalidParameter,
        InvalidSignatureSize,
        UnsupportedVersion
    };

    /// <summary>
    /// Values are fixed explicitly, so reordering members keeps None at 0 and the encodings at 5
    /// and 6.
    /// </summary>
    public enum LicenseKeyEncoding
    {
        None = 0,
        Base32X = 5,
        Base64 = 6
    };

    /// <summary>
    /// Physical type of the field value
    /// </summary>
    public enum LicenseKeyFieldType
    {
        Raw = 0,
        Integer, /*signed or unsigned 32bit integer (i|u32)*/
        String /*simple string (str)*/
    };

    #endregion

    #region SoftActivate.Licensing.h

#pragma warning disable 1591

    /// <summary>
    /// Completion carries no data, while the exception handler below passes the failure as an
    /// Exception.
    /// </summary>
    public delegate void LicensingCompleteEventHandler();
    public delegate void LicensingExceptionEventHandler(Exception ex);

#pragma warning restore 1591
    #endregion
}

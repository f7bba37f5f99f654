/*
 * Keeps a process-wide registration flag. SetLicenseKey sets it when a key passes validation
 * against the template and its KeyData field holds one of two accepted values.
 */
using System;
using Microsoft.Win32;

namespace SoftActivate.Licensing
{
    #region Public Class

    public class SDKRegistration
    {
        static bool isRegistered;

        static SDKRegistration()
        {
        }

        public static bool IsRegistered
        {
            get { return isRegistered; }
        }

        public static void SetLicenseKey(string licenseKey)
        {
            var t = new KeyTemplate(5, 5, null, null, 109, 16, "KeyData");
            t.SetPublicKeyRawInternal(System.Convert.FromBase64String("jMGgCJew5QSVMBU="));

            KeyValidator v = new KeyValidator(t, licenseKey);
            if (v.IsKeyValid())
            {
                var kd = v.QueryKeyData("KeyData");
                // The first two KeyData bytes form a little-endian 16-bit value. Masking with
                // 0xfffe ignores its lowest bit, so each accepted value also matches with that bit
                // set. A failing key leaves isRegistered unchanged rather than clearing it.
                ushort dat = (ushort)(kd[0] | kd[1] << 8);

                if ((dat & 0xfffe) == 0xa082 || (dat & 0xfffe) == 0x9a82)
                    isRegistered = true;
            }
        }
    }

    #endregion
}

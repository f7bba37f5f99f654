using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace HotCopy_Shell
{
  class Fuzzy
  {
      public static string Encrypt(string plainText,
                               string passPhrase,
                               string saltValue,
                               string hashAlgorithm,
                               int passwordIterations,
                               string initVector,
                               int keySize)
      {

        //Convert the InitVector string to a byte array.
        byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);

        //Convert the salt string to a byte array.
        byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);

        //Convert the string to be encrypted to a byte array.
        byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

        //Create a key using the password.
        PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase,
          saltValueBytes,
          hashAlgorithm,
          passwordIterations);

        //Convert the password to a byte array.
        byte[] keyBytes = password.GetBytes(keySize / 8);

        //Create a new RijndaelManaged object in CBC mode.
        RijndaelManaged symmetricKey = new RijndaelManaged();
        symmetricKey.Mode = CipherMode.CBC;

        //Create an encryptor from the current key and IV.
        ICryptoTransform encryptor = symmetricKey.CreateEncryptor(
          keyBytes, 
          initVectorBytes);
        
        //Instantiate a new MemoryStream object.
        MemoryStream memoryStream = new MemoryStream();

        //Create a CryptoStream.
        CryptoStream cryptoStream = new CryptoStream(memoryStream,
          encryptor,
          CryptoStreamMode.Write);

        //Start the encryption process.
        cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);

        //End encryption.
        cryptoStream.FlushFinalBlock();

        //Convert the result to a byte array.
        byte[] cipherTextBytes = memoryStream.ToArray();

        //Close both streams.
        memoryStream.Close();
        cryptoStream.Close();

        //Convert the cipher text to a string format that can be transmitted and stored.  
        string cipherText = Convert.ToBase64String(cipherTextBytes);

        //Return the encrypted string data.
        return cipherText;
      }

      public static string Decrypt(string cipherText,
                               string passPhrase,
                               string saltValue,
                               string hashAlgorithm,
                               int passwordIterations,
                               string initVector,
                               int keySize)
      {

        //Convert the InitVector string to a byte array.
        byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);

        //Convert the salt string to a byte array.
        byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);

        //Convert the cipher text to a byte array.
        byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

        //Create a key using the password.
        PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase,
          saltValueBytes,
          hashAlgorithm,
          passwordIterations);

        //Convert the password to a byte array.
        byte[] keyBytes = password.GetBytes(keySize / 8);

        //Create a new RijndaelManaged object in CBC mode.
        RijndaelManaged symmetricKey = new RijndaelManaged();
        symmetricKey.Mode = CipherMode.CBC;

        //Create an decryptor object from the current key and IV.
        ICryptoTransform decryptor = symmetricKey.CreateDecryptor(
          keyBytes,
          initVectorBytes);

        //Instantiate a new MemoryStream object.
        MemoryStream memoryStream = new MemoryStream(cipherTextBytes);

        //Create a CryptoStream.
        CryptoStream cryptoStream = new CryptoStream(memoryStream,
          decryptor,
          CryptoStreamMode.Read);

        //Unprocessed contains only binary information. textLength contains the size of the decrypted plaintext in bytes.
        byte[] unprocessed = new byte[cipherTextBytes.Length];
        int textLength;

        //Start the decryption process.
        textLength = cryptoStream.Read(unprocessed, 0, unprocessed.Length);

        //Close both streams.
        memoryStream.Close();
        cryptoStream.Close();

        //Create a string from the decrypted binary array, return the text.
        string plainText = Encoding.UTF8.GetString(unprocessed, 0, textLength);
        return plainText;
     }
  }
}

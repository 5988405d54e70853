/*
 * Provides hashing, string encryption and attribute lookups for the rest of the program. Hash
 * turns a file, stream or byte array into a lowercase hex digest, with MD5 as the stock algorithm.
 * StringEncryptor fits its key to 32 characters when it is built, then either encrypts text with
 * Rijndael (the random IV is stored in front of the ciphertext) or hashes key plus text with
 * SHA-256; either result is Base64. The attribute classes store metadata for fields and
 * properties, and their lookup helpers share FieldNameAttribute.memberOf, so an enum value is read
 * through the enum field it names.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace App
{
  public static class Hash
  {
    /// <summary>
    /// A missing file gives an empty string rather than an exception, so callers cannot tell it
    /// apart from a failed hash by catching.
    /// </summary>
    public static string MakeMD5(string fileName)
    {
      if (System.IO.File.Exists(fileName))
      {
        using (var stream = System.IO.File.OpenRead(fileName))
        {
          return Hash.GetHash<System.Security.Cryptography.MD5>(stream);
        }
      }
      else return "";
    }
    public static string MakeMD5(System.IO.Stream stream)
    {
      return Hash.GetHash<System.Security.Cryptography.MD5>(stream);
    }
    public static string MakeMD5(byte[] bytes)
    {
      return Hash.GetHash<System.Security.Cryptography.MD5>(bytes);
    }
    /// <summary>
    /// Finds T's public static parameterless Create by reflection and invokes it, so T must declare
    /// one (MD5 and SHA256 do). Each hash byte becomes two lowercase hex digits, so 0x0A becomes
    /// "0a" and a 16-byte MD5 digest becomes 32 characters. The stream is read from its current
    /// position, and the caller keeps ownership of it.
    /// </summary>
    public static string GetHash<T>(System.IO.Stream stream) where T : HashAlgorithm
    {
      var sb = new System.Text.StringBuilder();
      var method = typeof(T).GetMethod("Create", new Type[] { });
      var algorithm = method.Invoke(null, null) as T;
      try
      {
        var hash = algorithm.ComputeHash(stream);
        foreach (var b in hash)
        {
          sb.Append(b.ToString("x2"));
        }
      }
      finally
      {
        if (algorithm != null) algorithm.Dispose();
      }
      return sb.ToString();
    }
    /// <summary>
    /// Same as the stream overload, but hashes the whole array.
    /// </summary>
    public static string GetHash<T>(byte[] bytes) where T : HashAlgorithm
    {
      var sb = new System.Text.StringBuilder();
      var method = typeof(T).GetMethod("Create", new Type[] { });
      var algorithm = method.Invoke(null, null) as T;
      try
      {
        var hash = algorithm.ComputeHash(bytes);
        foreach (var b in hash)
        {
          sb.Append(b.ToString("x2"));
        }
      }
      finally
      {
        if (algorithm != null) algorithm.Dispose();
      }
      return sb.ToString();
    }
  }
  public class StringEncryptor
  {
    public enum Type
    {
      RIJNDAEL,
      SHA256,
    }
    /// <summary>
    /// Chosen once in the constructor; encrypt and decrypt both branch on it.
    /// </summary>
    public Type type { get; private set; }
    private readonly string key;
    private readonly byte[] keyBytes;
    private const string KEY = "REPLACE_WITH_32_CHAR_SECRET_KEY!";

    /// <summary>
    /// Uses the class's built-in KEY constant as the key.
    /// </summary>
    public StringEncryptor(Type type = Type.RIJNDAEL) : this(type, KEY)
    {
    }
    public StringEncryptor(Type type, string key)
    {
      this.type = type;
      // Keys shorter than 32 characters get the digit run appended and are then cut to 32. For
      // example, "abc" (3 characters) grows to 35 and keeps "abc" plus the first 29 padding
      // digits; a 40-character key keeps only its first 32.
      if (key.Length < 32)
      {
        key += "12345678901234567890123456789012";
      }
      if (key.Length > 32)
      {
        key = key.Substring(0, 32);
      }
      this.key = key;
      // The key is 32 characters, but UTF-8 turns any non-ASCII character into several bytes, so
      // the bytes are cut to the 32 of a Rijndael key.
      this.keyBytes = System.Text.Encoding.UTF8.GetBytes(this.key);
      Array.Resize(ref this.keyBytes, 32);
    }

    public string encrypt(string plainText)
    {
      // An empty string is rejected with the same exception as null.
      if (plainText == null || plainText.Length <= 0) throw new ArgumentNullException("plainText");
      byte[] buff;
      switch (type)
      {
        case Type.SHA256:
          buff = sha256(plainText);
          break;
        case Type.RIJNDAEL:
        default:
          buff = rijndael(plainText);
          break;
      }
      return System.Convert.ToBase64String(buff);
    }
    private byte[] rijndael(string plainText)
    {
      byte[] buff;
      // Create gives a fresh random IV on each call, so encrypting the same text twice gives
      // different output.
      using (var rijndael = System.Security.Cryptography.Rijndael.Create())
      {
        rijndael.Key = keyBytes;
        var encryptor = rijndael.CreateEncryptor(rijndael.Key, rijndael.IV);

        using (var ms = new MemoryStream())
        {
          using (var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
          using (var sw = new StreamWriter(cs))
          {
            // The IV is written to the memory stream directly, ahead of anything the CryptoStream
            // writes, which only happens as the writer flushes and disposes. The output is
            // therefore the IV followed by the ciphertext, and decrypt relies on that layout.
            ms.Write(rijndael.IV, 0, rijndael.IV.Length);
            sw.Write(plainText);
          }
          // Read after the CryptoStream is disposed, so the final padded block is included.
          buff = ms.ToArray();
        }
      }
      return buff;
    }
    private byte[] sha256(string plainText)
    {
      // The key is prefixed to the text before hashing, which always gives 32 bytes (44 Base64
      // characters). This cannot be reversed, so decrypt returns SHA256 results unchanged.
      var buffer = Encoding.UTF8.GetBytes(this.key + plainText);
      using (var sha256 = SHA256.Create())
      {
        return sha256.ComputeHash(buffer);
      }
    }

    public string decrypt(string cipherText)
    {
      if (cipherText == null || cipherText.Length <= 0) throw new ArgumentNullException("cipherText");
      if (type != Type.RIJNDAEL) return cipherText;

      string plainText = null;
      try
      {
        using (var rijndael = System.Security.Cryptography.Rijndael.Create())
        {
          rijndael.Key = keyBytes;
          var buff = System.Convert.FromBase64String(cipherText);
          using (var ms = new MemoryStream(buff))
          {
            // 16 bytes is the IV length encrypt writes for Rijndael's default 128-bit block.
            var iv = new byte[16];
            ms.Read(iv, 0, iv.Length);
            rijndael.IV = iv;
            var decryptor = rijndael.CreateDecryptor(rijndael.Key, rijndael.IV);

            // The CryptoStream picks up ms after the IV bytes, so only the ciphertext is
            // decrypted.
            using (var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
            using (var sr = new StreamReader(cs))
            {
              plainText = sr.ReadToEnd();
            }
          }
        }
      }
      catch { }
      return plainText;
    }
  }
  [System.AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
  public class ERPColumnAttribute : System.Attribute
  {
    /// <summary>
    /// Only stores the flag given to the constructor; it is false when the parameterless
    /// constructor is used.
    /// </summary>
    public bool isAttributeWirte
    {
      get; set;
    }
    public ERPColumnAttribute()
    {
    }
    public ERPColumnAttribute(bool isAttributeWirte)
    {
      this.isAttributeWirte = isAttributeWirte;
    }
  }
  [System.AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
  public class TableColumnAttribute : System.Attribute
  {
    public int order
    {
      get; set;
    }
    public string tag
    {
      get; set;
    }
    public string desc
    {
      get; set;
    }
    public int width
    {
      get; set;
    }
    public string format
    {
      get; set;
    }
    public TableColumnAttribute()
    {
    }
    /// <summary>
    /// A width of -1 and a null format are the defaults when these are not supplied.
    /// </summary>
    public TableColumnAttribute(int order, string tag = "", string desc = "", int width = -1, string format = null)
    {
      this.order = order;
      this.tag = tag;
      this.desc = desc;
      this.width = width;
      this.format = format;
    }
  }
  [System.AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
  public class FieldNameAttribute : System.Attribute
  {
    /// <summary>
    /// Stored as an object and read back with ToString by getName.
    /// </summary>
    public object name
    {
      get; private set;
    }
    public FieldNameAttribute(object name)
    {
      this.name = name;
    }
    public static string getName(object field)
    {
      if (field == null) return "";
      // An enum value's attributes stand on the enum field it names; other values are read from
      // their type.
      foreach (FieldNameAttribute attribute in memberOf(field).GetCustomAttributes(typeof(FieldNameAttribute), true))
      {
        return attribute.name.ToString();
      }
      // With no attribute, the result is the value's type name, which for an enum is the enum
      // type's name.
      return field.GetType().Name;
    }
    /// <summary>
    /// The member whose attributes describe a value: for an enum value, the enum field it names.
    /// </summary>
    internal static MemberInfo memberOf(object value)
    {
      return (value is Enum ? value.GetType().GetField(value.ToString()) : null) ?? (MemberInfo)value.GetType();
    }
    /// <summary>
    /// Returns the first FieldNameAttribute's name, or the field's declared name when it has none.
    /// </summary>
    public static string getName(FieldInfo FInfo)
    {
      if (FInfo == null) return "";
      foreach (FieldNameAttribute attribute in FInfo.GetCustomAttributes(typeof(FieldNameAttribute), true))
      {
        return attribute.name.ToString();
      }
      return FInfo.Name;
    }
    public static FieldInfo getField(Type classType, string name)
    {
      if (classType == null) return null;
      // Only public instance fields are scanned. A field matches when its attribute name or plain
      // name equals the argument, ignoring case under the current culture, and the first match is
      // returned.
      foreach (FieldInfo FInfo in classType.GetFields(BindingFlags.Public | BindingFlags.Instance | System.Reflection.BindingFlags.FlattenHierarchy | System.Reflection.BindingFlags.IgnoreCase))
      {
        if (name.Equals(FieldNameAttribute.getName(FInfo), StringComparison.CurrentCultureIgnoreCase)) return FInfo;
      }
      return null;
    }
  }
  [System.AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
  public class LocalizationAttribute : System.Attribute
  {
    public string code = null;
    public LocalizationAttribute()
    {
    }
    public LocalizationAttribute(string code)
    {
      this.code = code;
    }
    /// <summary>
    /// Returns the first LocalizationAttribute found, or null when there is none.
    /// </summary>
    public static LocalizationAttribute getAttribute(object owner)
    {
      // Looks at the enum field an enum value names, else the owner's type; owner must not be null.
      foreach (LocalizationAttribute attribute in FieldNameAttribute.memberOf(owner).GetCustomAttributes(typeof(LocalizationAttribute), true))
      {
        return attribute;
      }
      return null;
    }
  }
  [System.AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
  public class TableLinkAttribute : System.Attribute
  {
    /// <summary>
    /// Holds the Type and field name given to the constructor.
    /// </summary>
    public Type type;
    public string field;
    public TableLinkAttribute(Type type, string field)
    {
      this.type = type;
      this.field = field;
    }
    public static TableLinkAttribute GetAttribute(object owenr)
    {
      // Same as above, and the first one wins.
      foreach (TableLinkAttribute attribute in FieldNameAttribute.memberOf(owenr).GetCustomAttributes(typeof(TableLinkAttribute), true))
      {
        return attribute;
      }
      return null;
    }
  }

  /// <summary>
  /// Marked Serializable so instances can pass through .NET serialization; value's own type must be
  /// serializable too for that to succeed.
  /// </summary>
  [Serializable]
  public class EncryptTableKeyValue
  {
    public int row;
    public string column;
    public EncryptString value;
    public EncryptTableKeyValue()
    {

    }
  }
}

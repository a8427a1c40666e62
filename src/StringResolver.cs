/*
 * Turns an integer id into a string stored in encoded form in a manifest resource of the executing
 * assembly; every scraper reads its URLs, patterns and messages through it. GetString locks the
 * cache, then opens the resource and reads its header on first use. It seeks to the entry derived
 * from the id and decrypts it with XorCipher plus a token-based XOR. Compressed entries are
 * expanded by Decompress, and the text is then cached and interned.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using System.Collections.Generic;
using System.Threading;

internal static class StringResolver
{
    /// <summary>
    /// The reader, keys and state persist between calls and are shared by all threads. They are
    /// only touched while the cache lock is held.
    /// </summary>
    private static System.IO.BinaryReader reader;
    private static System.Byte[] sharedKey;
    private static System.Int16 keyLength;
    private static System.Int32 state;
    private static System.Byte[] tokenKey;
    /// <summary>
    /// Sized for 2275 entries, the same count at which the resource is released below.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<System.Int32, System.String> cache = new System.Collections.Generic.Dictionary<System.Int32, System.String>(2275);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static System.String GetString(System.Int32 id)
    {
        System.Collections.Generic.Dictionary<System.Int32, System.String> cacheLock = cache;

        // One lock covers both the cache and the static reader state, so lookups from several
        // threads run one at a time.
        System.Threading.Monitor.Enter(cacheLock);
        try
        {
            System.String result;
            // Loops rather than returning directly because a redirect entry replaces id, which
            // must then be looked up again. The loop ends once the current id is cached.
            while (!cacheLock.TryGetValue(id, out result))
            {
                if (reader == null)
                {
                    System.Reflection.Assembly assembly = Assembly.GetExecutingAssembly();
                    state = 1610370;

                    System.IO.Stream stream = assembly.GetManifestResourceStream("\u2004\u2002\u2001\u200B\u2005\u2006\u2009\u2006\u2007\u2001\u2008\u2008");
                    // Without the resource, the id's hex form is cached and returned; for example,
                    // id 255 gives "FF".
                    if (stream == null)
                    {
                        cacheLock.Add(id, id.ToString("X"));
                        continue;
                    }

                    System.Int32 depth = 1;
                    // A stack trace of the caller is taken and its declaring type is checked. Each
                    // step XORs a value into state, and later checks compare values derived from
                    // state against fixed numbers.
                    System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace(depth, false);
                    state ^= 6470 | depth;
                    depth--;
                    System.Diagnostics.StackFrame frame = stackTrace.GetFrame(depth);
                    System.Reflection.MethodBase method = frame == null
                        ? null
                        : frame.GetMethod();
                    state ^= depth + 128;
                    System.Type declaringType = method == null
                        ? null
                        : method.DeclaringType;
                    if (frame == null)
                        state ^= 219315;

                    bool isRuntimeCaller = declaringType == typeof(System.RuntimeMethodHandle);
                    state ^= 160;
                    if (!isRuntimeCaller)
                    {
                        isRuntimeCaller = declaringType == null;
                        if (isRuntimeCaller) state ^= 219283;
                    }

                    if (isRuntimeCaller == !(stackTrace == null)) state ^= 32;
                    state ^= 6502 | depth + 1;

                    reader = new System.IO.BinaryReader(stream);

                    // The header starts with an XOR-masked Int16. A non-zero value is the byte
                    // count of a key shared by all entries. Zero means a second Int16 gives the
                    // per-entry key length, with -1 meaning each entry stores its own length.
                    System.Int16 headerLength = (System.Int16)(reader.ReadInt16() ^ unchecked((System.Int16)(-~-~~-(-~~-~-1964944124) ^ -1964934995)));
                    if (headerLength == 0)
                        keyLength = (System.Int16)(reader.ReadInt16() ^ unchecked((System.Int16)(-~~-(-~-~~959215008) ^ 959213954)));
                    else
                        sharedKey = reader.ReadBytes(headerLength);

                    System.Reflection.AssemblyName assemblyName;
                    try
                    {
                        assemblyName = assembly.GetName();
                    }
                    catch
                    {
                        assemblyName = new System.Reflection.AssemblyName(assembly.FullName);
                    }
                    tokenKey = assemblyName.GetPublicKeyToken();
                    // An empty token is treated the same as no token.
                    if (tokenKey != null && tokenKey.Length == 0) tokenKey = null;

                    state = (state & 268435314) ^ 6788;
                }

                // Each id maps to a byte offset through an XOR with a fixed constant, so ids are
                // not indexes.
                System.Int32 position = id ^ -128688078;

                reader.BaseStream.Position = (System.Int64)position;

                System.Byte[] key;
                if (sharedKey != null)
                    key = sharedKey;
                else
                {
                    System.Int16 length;
                    if (keyLength == -1)
                        length = (System.Int16)(reader.ReadInt16() ^ -18159 ^ position);
                    else
                        length = keyLength;

                    key = length == 0 ? null : reader.ReadBytes(length);
                }

                // The stored size is masked with both the position and a constant, so the same raw
                // bytes would read differently at another offset.
                System.Int32 size = reader.ReadInt32() ^ position ^ unchecked(-~-~-~-~~-~-2126005723);
                // A size of -2 marks a redirect: the next four bytes, in shuffled order, give a
                // new id and the loop runs again. The original id is not cached, so each request
                // for it repeats this step.
                if (size == -2)
                {
                    System.Byte[] redirect = reader.ReadBytes(4);
                    id = 2126005725;
                    id = (redirect[2] | redirect[3] << 16 | redirect[0] << 8 | redirect[1] << 24) ^ -id;
                }
                else
                {
                    // Bit 31 marks one byte per character, bit 30 marks compression, and the low
                    // 30 bits give the byte count. For example, 0x40000010 is 16 compressed bytes.
                    System.Boolean isSingleByte = (size & int.MinValue) != 0;
                    System.Boolean isCompressed = (size & 1073741824) != 0;
                    size &= 0x3FFFFFFF;

                    System.Byte[] data = XorCipher.XorDecrypt(key, reader.ReadBytes(size));

                    if ((tokenKey != null) != (state != 1607814))
                    {
                        for (System.Int32 index = 0; index < size; index++)
                        {
                            // The token repeats every 8 bytes, and each byte is rotated left by 3
                            // bits; for example, 0x81 becomes 0x0C.
                            System.Byte tokenByte = tokenKey[index & 7];
                            tokenByte = (Byte)(tokenByte << 3 | tokenByte >> 5);
                            data[index] = (System.Byte)(data[index] ^ tokenByte);
                        }
                    }

                    System.Int32 check = state - 12;
                    System.Byte[] text;
                    System.Int32 textLength;
                    if (!isCompressed)
                    {
                        text = data;
                        textLength = size;
                    }
                    else
                    {
                        // Compressed entries start with the output length in four bytes, ordered
                        // 1, 0, 3, 2 from high to low. Decompress then reads from offset 4.
                        textLength = data[2] | data[0] << 16 | data[3] << 8 | data[1] << 24;
                        text = new System.Byte[textLength];
                        Decompress(data, 4, text);
                    }

                    if (isSingleByte && check == 1607802)
                    {
                        // Single-byte text is widened byte by byte, so only code points up to 255
                        // can appear. Otherwise the bytes are read as UTF-16 little-endian.
                        System.Char[] chars = new System.Char[textLength];
                        for (System.Int32 index = 0; index < textLength; index++)
                            chars[index] = (System.Char)text[index];

                        result = new System.String(chars);
                    }
                    else
                    {
                        result = Encoding.Unicode.GetString(text, 0, text.Length);
                    }

                    check += 127 + (check & 3) << 5;
                    // When this derived check does not hold, the cached value is a hex number
                    // computed from id and size instead of the decoded text.
                    if (check != 1611930)
                        result = (id + size ^ 936568 ^ check & 1293).ToString("X");

                    // Interning lets equal strings share one instance with identical literals.
                    result = string.Intern(result);

                    cache.Add(id, result);

                    // After 2275 strings have been cached, the stream and keys are released. A
                    // later uncached id would reopen the resource, because reader is null again.
                    if (cache.Count == 2275)
                    {
                        reader.Close();
                        reader = null;
                        tokenKey = null;
                        sharedKey = null;
                    }
                }
            }
            return result;
        }
        finally
        {
            System.Threading.Monitor.Exit(cacheLock);
        }
    }

    /// <summary>
    /// Expands a stream of literal bytes and back-references, guided by one flag byte per eight
    /// items. Mask starts at 128, so the first shift reaches 256 and reads a flag byte at once.
    /// </summary>
    private static System.Int32 Decompress(System.Byte[] source, System.Int32 offset, Byte[] target)
    {
        System.Int32 written = 0;
        System.Int32 flags = 0;
        System.Int32 mask = 128;
        System.Int32 length = target.Length;
        while (written < length)
        {
            if ((mask = mask << 1) == 256)
            {
                mask = 1;
                flags = source[offset++];
            }
            if ((flags & mask) != 0)
            {
                // A reference is two bytes: the top six bits of the first give a count of 3 to 66,
                // and the remaining ten bits give a distance of up to 1023. For bytes 0x08 0x03 at
                // written 10, count is 5 and distance 3, so positions 7 to 11 are copied to 10 to
                // 14, with the overlap repeating bytes 7 to 9.
                System.Int32 count = (source[offset] >> 2) + 3;
                System.Int32 distance = ((source[offset] << 8) | source[offset + 1]) & 1023;
                offset += 2;
                System.Int32 from = written - distance;
                // A distance reaching before the start of the output aborts with -1; GetString
                // does not read the return value.
                if (from < 0) return -1;
                // Copying stops at the target length, even partway through a reference.
                while (--count >= 0 && written < length)
                {
                    target[written++] = target[from++];
                }
            }
            else
                target[written++] = source[offset++];
        }
        return 0;
    }
}

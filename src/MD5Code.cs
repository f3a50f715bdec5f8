/*
 * Encode packs a string's bytes into 6-bit values, one per output byte, and adds 60 to each;
 * Decode subtracts 60 and rebuilds three bytes from every four values. Both convert text with
 * Encoding.Default.
 */
using System;
using System.Collections;
using System.Text;

public class MD5Code {
    //编码
    public static string Encode(string source) {
        byte[] bytes = Encoding.Default.GetBytes(source);	//将源头转换成byte[]
        byte[] result;
        // One output byte per six bits, rounded up: 4 bytes are 32 bits, so 16/3 + 1 = 6.
        if (bytes.Length % 3 == 0)
            result = new byte[bytes.Length * 4 / 3];
        else
            result = new byte[bytes.Length * 4 / 3 + 1];
        byte[] bytet = new byte[1];
        //C#中一个Byte类型是八位，编码后的数据仅占6位，故取源数据的一个byte八位
        BitArray ot = new BitArray(bytes);
        BitArray got = new BitArray(6);
        BitArray gt = new BitArray(ot.Length);
        // BitArray stores each byte lowest bit first, so this reverses it to read most significant
        // first.
        for (int j = 0; j < ot.Length / 8; j++) {	//将源数据倒叙
            for (int d = 7; d >= 0; d--) {
                gt[j * 8 + d] = ot[j * 8 + 7 - d];
            }
        }
        for (int i = 0; i < ot.Length / 6; i++) {	//进行编码解码的循环
            for (int z = 0; z < 6; z++) {	//截取源数据的6位，获取BitArray对象
                got[5 - z] = gt[i * 6 + z];
            }
            //把BitArray转换成byte
            got.CopyTo(bytet, 0);
            result[i] = bytet[0];
        }
        //如果位数不够，进行位数处理
        if (bytes.Length % 3 == 1) {
            result[result.Length - 1] = (byte)((byte)(bytes[bytes.Length - 1] << 6) >> 2);
        } else if (bytes.Length % 3 == 2) {
            result[result.Length - 1] = (byte)((byte)(bytes[bytes.Length - 1] << 4) >> 2);
        }
        //进行byte到byte的加密
        for (int k = 0; k < result.Length; k++) {
            result[k] = (byte)(result[k] + 60);
        }
        //返回加密的码
        return Encoding.Default.GetString(result);
    }

    public static string Decode(string source) {		//解密方法
        byte[] bytes = Encoding.Default.GetBytes(source);	//将源头转换成Byte[]

        byte[] bytet = new byte[bytes.Length * 3 / 4];
        //进行byte到byte的解密
        for (int l = 0; l < bytes.Length; l++) {
            bytes[l] = (byte)(bytes[l] - 60);
        }
        for (int i = 0; i < bytes.Length / 4; i++) {
            // The first value joins the top two bits of the second, the second's low four the
            // third's top four, the third's low two the fourth.
            bytet[i * 3] = (byte)((byte)(bytes[i * 4] << 2) + (byte)(bytes[i * 4 + 1] >> 4));
            bytet[i * 3 + 1] = (byte)((byte)(bytes[i * 4 + 1] << 4) + (byte)(bytes[i * 4 + 2] >> 2));
            bytet[i * 3 + 2] = (byte)((byte)(bytes[i * 4 + 2] << 6) + bytes[i * 4 + 3]);
        }
        //如果bytet.length不能整除3的话进行移位
        if (bytet.Length % 3 == 2) {
            bytet[bytet.Length - 2] = (byte)((byte)(bytes[bytes.Length - 3] << 2) + (byte)(bytes[bytes.Length - 2] >> 4));
            bytet[bytet.Length - 1] = (byte)((byte)(bytes[bytes.Length - 2] << 4) + (byte)(bytes[bytes.Length - 1] >> 2));
        } else if (bytet.Length % 3 == 1) {
            bytet[bytet.Length - 1] = (byte)((byte)(bytes[bytes.Length - 2] << 2) + (byte)(bytes[bytes.Length - 1] >> 4));
        }
        return Encoding.Default.GetString(bytet);
    }
}

/*
 * Records microphone audio in Unity, trims it to what was actually captured, converts it to 16-bit
 * PCM bytes and saves it as a WAV file under the app's persistent data folder; it can also find
 * and read those files by name. StartRecording opens a 60-second, 16 kHz clip on the default
 * device, StopRecording trims that clip and stores its bytes in the data field, and Save or
 * SaveVoice writes them out. The recordClip and data fields carry state between these calls, and
 * SaveVoice takes its WAV header values from recordClip, so a recording must be stopped before its
 * bytes are saved.
 */
using System;
using System.IO;
using System.Text;
using GLib;
using GLib.Common;
using UnityEngine;

public class GVoiceManager : Singleton<GVoiceManager>
{
    private byte[] data;
    private AudioClip recordClip;
    private readonly string voiceDicPath = "Zalnolor/wav/";
    /// <summary>
    /// Field initializers run before the constructor body, so CheckCashPath already sees both
    /// paths.
    /// </summary>
    private readonly string cashPath = Application.persistentDataPath + "/";

    public GVoiceManager()
    {
        CheckCashPath();
    }

    private void CheckCashPath()
    {
        string dir = Path.Combine(cashPath, voiceDicPath);
        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
    }

    public string[] GetDevices()
    {
        return Microphone.devices;
    }

    public bool StartRecording()
    {
        if (!Microphone.IsRecording(null))
        {
            // Null selects the default device; false means the clip does not loop, so it stops
            // filling after 60 seconds at 16000 Hz.
            recordClip = Microphone.Start(null, false, 60, 16000);
            if (recordClip == null)
            {
                TRACE.WarningLn("HM_录音失败，录音设备未成功调起", null);
            }
            // Returns true whenever no recording was running, even when Microphone.Start returned
            // a null clip; false only means a recording was already in progress.
            return true;
        }

        TRACE.WarningLn("HM_录音中！", null);
        if (recordClip == null)
        {
            TRACE.WarningLn("HM_录音失败，录音设备未成功调起", null);
        }
        return false;
    }

    public StopVoiceDef StopRecording()
    {
        if (recordClip != null)
        {
            // Trimming reads the microphone's current write position, so it runs before
            // Microphone.End; the ref parameter replaces recordClip with the trimmed clip.
            data = GetRealAudio(ref recordClip);
        }
        Microphone.End(null);
        StopVoiceDef result = new StopVoiceDef();
        // When there was no clip, data still holds the bytes of the previous stopped recording, if
        // there was one.
        result.data = data;
        result.audioClip = recordClip;
        return result;
    }

    public string Save()
    {
        if (!Microphone.IsRecording(null))
        {
            // Saves the last stopped recording under a fresh GUID file name; during a recording
            // nothing is written and "" is returned.
            return SaveVoice(data, GetVoiceGuid());
        }
        TRACE.WarningLn("HM_正在录音中，请先停止录音！", null);
        return "";
    }

    public string SaveVoice(byte[] dataDef, string voiceGuid)
    {
        if (dataDef == null)
        {
            TRACE.WarningLn("HM_没有任何录音数据!", null);
            // On null data the given name comes back unchanged, without the .wav suffix added
            // below.
            return voiceGuid;
        }

        string fileName = voiceGuid;
        // The check ignores case, so "a.WAV" keeps its name while "a" becomes "a.wav".
        if (!fileName.ToLower().EndsWith(".wav"))
        {
            fileName += ".wav";
        }
        string filePath = Path.Combine(cashPath, voiceDicPath);
        if (!Directory.Exists(filePath))
        {
            Directory.CreateDirectory(filePath);
        }
        filePath = Path.Combine(filePath, fileName);
        TRACE.WarningLn("HM_保存路径:" + filePath, null);
        // CreateEmpty reserves 44 zero bytes and the samples follow. WriteHeader then seeks back
        // and fills those 44 bytes once the final length is known; it reads recordClip, which must
        // be non-null here.
        using (FileStream stream = CreateEmpty(filePath))
        {
            stream.Write(dataDef, 0, dataDef.Length);
            WriteHeader(stream, recordClip);
        }
        return fileName;
    }

    public string FindHaveVoice(string voiceGuid)
    {
        string fileName = voiceGuid;
        if (!fileName.ToLower().EndsWith(".wav"))
        {
            fileName += ".wav";
        }
        // Returns the full path when the file exists and "" otherwise, which GetFileData treats as
        // not found.
        string filePath = Path.Combine(cashPath, voiceDicPath, fileName);
        if (File.Exists(filePath))
        {
            return filePath;
        }
        return "";
    }

    public string GetVoiceDirPath()
    {
        return Path.Combine(cashPath, voiceDicPath);
    }

    public void AudioTranslate(byte[] audioDef, RecognizeCallback callback)
    {
    }

    public byte[] GetFileData(string strFileName)
    {
        string filePath = FindHaveVoice(strFileName);
        TRACE.TraceLn(string.Format("HM_获取文件二进制数据路径为:{0}", strFileName), null);
        if (string.IsNullOrEmpty(filePath))
        {
            return null;
        }
        // Returns the whole file, header included, not just the samples.
        return File.ReadAllBytes(filePath);
    }

    private void WriteHeader(FileStream stream, AudioClip clip)
    {
        int hz = clip.frequency;
        int channels = clip.channels;
        int samples = clip.samples;

        stream.Seek(0, SeekOrigin.Begin);

        byte[] riff = Encoding.UTF8.GetBytes("RIFF");
        stream.Write(riff, 0, 4);

        // The RIFF size is the file length minus the 8 bytes of "RIFF" and this field. For
        // example, one second of mono 16 kHz audio is 32000 data bytes, a 32044-byte file, and
        // 32036 here.
        byte[] chunkSize = BitConverter.GetBytes(stream.Length - 8);
        stream.Write(chunkSize, 0, 4);

        byte[] wave = Encoding.UTF8.GetBytes("WAVE");
        stream.Write(wave, 0, 4);

        byte[] fmt = Encoding.UTF8.GetBytes("fmt ");
        stream.Write(fmt, 0, 4);

        // 16 is the fmt chunk size for plain PCM, and format 1 below marks uncompressed PCM.
        byte[] subChunk1 = BitConverter.GetBytes(16);
        stream.Write(subChunk1, 0, 4);

        ushort audioFormatValue = 1;
        byte[] audioFormat = BitConverter.GetBytes(audioFormatValue);
        stream.Write(audioFormat, 0, 2);

        // BitConverter gives 4 bytes for an int; on little-endian platforms the first 2 are the
        // low 16 bits, in the byte order WAV requires.
        byte[] numChannels = BitConverter.GetBytes(channels);
        stream.Write(numChannels, 0, 2);

        byte[] sampleRate = BitConverter.GetBytes(hz);
        stream.Write(sampleRate, 0, 4);

        // Bytes per second at 16 bits per sample: 16000 Hz × 1 channel × 2 = 32000.
        byte[] byteRate = BitConverter.GetBytes(hz * channels * 2);
        stream.Write(byteRate, 0, 4);

        ushort blockAlign = (ushort)(channels * 2);
        stream.Write(BitConverter.GetBytes(blockAlign), 0, 2);

        ushort bps = 16;
        byte[] bitsPerSample = BitConverter.GetBytes(bps);
        stream.Write(bitsPerSample, 0, 2);

        byte[] dataString = Encoding.UTF8.GetBytes("data");
        stream.Write(dataString, 0, 4);

        // Uses the clip's sample count, which after trimming matches the bytes written; for
        // example, 16000 samples × 1 × 2 = 32000.
        byte[] subChunk2 = BitConverter.GetBytes(samples * channels * 2);
        stream.Write(subChunk2, 0, 4);
    }

    private FileStream CreateEmpty(string filepath)
    {
        FileStream fileStream = new FileStream(filepath, FileMode.Create);
        byte emptyByte = 0;
        // 44 bytes is the size of the header WriteHeader fills: 12 for the RIFF part, 24 for fmt
        // and 8 for the data chunk header.
        for (int i = 0; i < 44; i++)
        {
            fileStream.WriteByte(emptyByte);
        }
        return fileStream;
    }

    public byte[] GetRealAudio(ref AudioClip recordedClip)
    {
        int position = Microphone.GetPosition(null);
        // A position of 0 or below, or one past the clip's end, falls back to the whole clip
        // length.
        if (position <= 0 || position > recordedClip.samples)
        {
            position = recordedClip.samples;
        }
        return GetAudioSize(ref recordedClip, position);
    }

    private static byte[] GetAudioSize(ref AudioClip recordedClip, int position)
    {
        // The buffer holds position frames times channels interleaved floats, so only the captured
        // part is read.
        float[] soundData = new float[position * recordedClip.channels];
        recordedClip.GetData(soundData, 0);
        // Replaces the caller's clip with a new one of exactly position frames holding the same
        // samples.
        recordedClip = AudioClip.Create(recordedClip.name, position, recordedClip.channels, recordedClip.frequency, false);
        recordedClip.SetData(soundData, 0);

        int rescaleFactor = 32767;
        byte[] outData = new byte[soundData.Length * 2];
        for (int i = 0; i < soundData.Length; i++)
        {
            // Scales floats in -1..1 to 16-bit values; for example, 0.5 × 32767 = 16383.5, which
            // truncates to 16383.
            short sample = (short)(soundData[i] * rescaleFactor);
            byte[] sampleBytes = BitConverter.GetBytes(sample);
            // On little-endian platforms the low byte comes first, matching the WAV data layout.
            outData[i * 2] = sampleBytes[0];
            outData[i * 2 + 1] = sampleBytes[1];
        }
        TRACE.DebugLog("HM_position=" + position + "  outData.leng=" + outData.Length, null);
        return outData;
    }

    public byte[] GetAudioSize(ref AudioClip recordedClip)
    {
        int position = recordedClip.samples;
        return GetAudioSize(ref recordedClip, position);
    }

    public string GetVoiceGuid()
    {
        // The default format gives 36 characters of hex digits and hyphens, used as the file name
        // stem.
        return Guid.NewGuid().ToString();
    }
}

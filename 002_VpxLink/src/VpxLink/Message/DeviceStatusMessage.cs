/*
 * Converts a device status payload to and from a fixed 66-byte array: four bytes of device on/off
 * bits followed by one big-endian 16-bit current reading per circuit. getData serializes the
 * current fields, setData replaces them from received bytes, and the getters read bits and
 * currents, scaling raw readings to amps.
 */
using System;
using System.Collections;

namespace VpxLink.Message
{
public class DeviceStatusMessage : StatusMessage
{
    public const int DataLength = 66;

    private const int BitFieldSize = 4; // bytes

    private BitArray _deviceState = new BitArray(32); // Device(s) that are ON
    private Int16[] _deviceCurrent = new Int16[Constants.NumberOfCircuits]; // Amperes

    public DeviceStatusMessage() :
        base(DeviceStatusMajor, DeviceStatusMinor, EndPointType.Unknown)
    {
        _dataLength = DataLength;
    }

    public override byte[] getData()
    {
        byte[] data = new byte[DataLength];

        // device state bits
        byte[] bitArray = new byte[BitFieldSize];  
        // CopyTo packs bit 0 into the lowest bit of byte 0, so the BitArray constructor in setData
        // restores the same bit order.
        _deviceState.CopyTo(bitArray, 0);
        data[0] = bitArray[0];
        data[1] = bitArray[1];
        data[2] = bitArray[2];
        data[3] = bitArray[3];

        // device currents
        for (int i = 0; i < Constants.NumberOfCircuits; i++)
        {
            byte[] current = BitConverter.GetBytes(_deviceCurrent[i]);
            Array.Reverse(current); // BitConverter is little endian - swap
            // Currents start after the bit field; circuit 2, for example, occupies bytes 8 and 9.
            data[i * 2 + BitFieldSize] = current[0];
            data[i * 2 + BitFieldSize + 1] = current[1];
        }

        return (data);
    }

    public override void setData(byte[] data)
    {
        // Malformed input is ignored, keeping the previously held state and currents.
        if (data == null || data.Length != DataLength)
            return;

        // device state bits
        byte[] tempBuffer = new byte[BitFieldSize];
        Array.Copy(data, 0, tempBuffer, 0, BitFieldSize);
        _deviceState = new BitArray(tempBuffer);

        // device currents
        for (int i = 0; i < Constants.NumberOfCircuits; i++)
        {
            tempBuffer = new byte[2];
            Array.Copy(data, i * 2 + BitFieldSize, tempBuffer, 0, 2);
            // Undoes the byte swap made in getData before converting.
            Array.Reverse(tempBuffer);
            _deviceCurrent[i] = BitConverter.ToInt16(tempBuffer, 0);
        }
    }

    public bool getDeviceStatus(CircuitId id)
    {
        return (getDeviceStatus((int)(id)));
    }

    public bool getDeviceStatus(int bit)
    {
        if (bit < 0 || bit > 31) return (false);

        return (_deviceState.Get(bit));
    }

    public float getDeviceCurrent(CircuitId id)
    {
        if ((int)(id) > (int)(CircuitId.PitchTrim)) return (0);

        // Values are stored in tenths of an amp: a raw 125 returns 12.5.
        return ((float)_deviceCurrent[(int)(id)] / 10.0f); // Amps
    }

    public float getDeviceCurrent(int device)
    {
        if (device < 0 || device > 30) return (0);

        return ((float)_deviceCurrent[device] / 10.0f); // Amps
    }

    public bool[] getDeviceStatusArray()
    {
        // One entry per circuit from index 0 through PitchTrim.
        bool[] status = new bool[(int)(CircuitId.PitchTrim) + 1];
        for (int i = 0; i < status.Length; i++)
            status[i] = _deviceState.Get(i);

    return (status);
    }
}
}

/*
 * Stores a chunk's id, name and byte payload, and reports its size from the payload length or,
 * without a payload, from a stored count.
 */
using System;

internal sealed class DataChunk
{
    private uint id;

    private string name;

    private byte[] data;

    /// <summary>
    /// Read by GetSize only while data is null; the shown code only ever sets it to zero.
    /// </summary>
    private int size;

    public DataChunk(uint id, string name, byte[] data)
    {
        this.id = id;
        this.name = name;
        this.data = data;
        this.size = 0;
    }

    /// <summary>
    /// Leaves data null, so GetSize falls back to the stored count until SetData supplies an array.
    /// </summary>
    public DataChunk()
    {
    }

    public uint GetId()
    {
        return this.id;
    }

    public void SetId(uint value)
    {
        this.id = value;
    }

    public string GetName()
    {
        return this.name;
    }

    public void SetName(string value)
    {
        this.name = value;
    }

    public byte[] GetData()
    {
        return this.data;
    }

    public void SetData(byte[] value)
    {
        this.data = value;
    }

    public UIntPtr GetSize()
    {
        // A 16-byte payload yields 16, and the stored count is ignored.
        if (this.data != null)
        {
            return new UIntPtr(Convert.ToUInt32(this.data.GetLength(0)));
        }
        return new UIntPtr(Convert.ToUInt32(this.size));
    }
}

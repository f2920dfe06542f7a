/*
 * Abstracts a byte-oriented port with open and close, availability checks, and single-byte or
 * buffered reads and writes.
 */
namespace VpxLink
{
public interface IPort
{
    int  open();
    void close();
    bool available();
    int  bytesToRead();
    int  read();
    int  read(byte[] buffer);
    int  read(byte[] buffer, int numBytes);
    int  write(byte b);
    int  write(byte[] buffer);
    int  write(byte[] buffer, int numBytes);
}
}

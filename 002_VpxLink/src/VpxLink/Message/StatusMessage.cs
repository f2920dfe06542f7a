/*
 * Base for status-group messages; the parameterless constructor uses the StatusGroup major, minor
 * 0x00 and an unknown destination.
 */
namespace VpxLink.Message
{
    public abstract class StatusMessage : IMessage
    {
		public StatusMessage() : base(StatusGroup, 0x00, EndPointType.Unknown)
		{
		}

		public StatusMessage(int major, int minor, EndPointType destination) : base(major, minor, destination)
		{
		}
	}
}

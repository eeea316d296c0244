// Stand-in for the Virdi server that the Virdi drivers share: DeviceConnection only keeps it.
namespace VirdiServer
{
    public class VirdiServer
    {
    }
}

// Stand-in for the Suprema/TA50 server that the Suprema drivers share: DeviceConnection only keeps it.
namespace SupremaServer
{
    public class SupremaServer
    {
    }
}

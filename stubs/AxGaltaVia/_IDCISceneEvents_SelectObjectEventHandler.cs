// Stand-in for the GaltaVia scene ActiveX wrapper (AxGaltaVia._IDCISceneEvents_SelectObjectEventHandler): handler of a pick.
namespace AxGaltaVia
{
    public delegate void _IDCISceneEvents_SelectObjectEventHandler(object sender, _IDCISceneEvents_SelectObjectEvent e);
}

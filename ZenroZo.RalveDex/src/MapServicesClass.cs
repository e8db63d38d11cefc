/*
 * Connects the shared Global.MapControl to WMS and ArcGIS Server map services. OpenWms and OpenAGS
 * add the service layers after all existing layers. Both save the extent first and put it back
 * afterwards, so the view stays put. GetMapServer finds a published map service and is used by
 * both OpenAGS and TestAGS. The two Test methods turn any exception into false.
 */
using System;
using ESRI.ArcGIS.GISClient;

using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ZenroZo.FrameWork;

using System.Windows.Forms;
namespace ZenroZo.RalveDex
{
	/// <summary>
	/// Summary description for MapServicesClass.
	/// </summary>
	public class MapServicesClass
	{
		/// <summary>
		/// Connects to the WMS at pURL and adds each WMS map layer whose Name equals pName exactly,
		/// renamed to pAliasName. If nothing matches, nothing is added, and connection errors reach
		/// the caller.
		/// </summary>
		public static void OpenWms(string pURL, string pName, string pAliasName)
		{
			IPropertySet pPropSet = new PropertySet();
			pPropSet.SetProperty("url", pURL);
			IWMSConnectionFactory wmsConnFact = new WMSConnectionFactory();
			IWMSConnection wmsConn = wmsConnFact.Open(pPropSet,0, null);
			IWMSConnectionName pName1 = wmsConn.FullName as
				IWMSConnectionName;
			ILayerFactory layerFactory = new EngineWMSMapLayerFactory();
			// The extent is saved so it can be restored after layers are added, which keeps the
			// current view.
			IEnvelope pEnvelope1=Global.MapControl.Extent;
			if (layerFactory.get_CanCreate(pName1))
			{
				IEnumLayer enumLayer =  layerFactory.Create(pName1);
				enumLayer.Reset();
				ILayer layer = enumLayer.Next();
				while (layer != null)
				{
					if (layer is IWMSMapLayer)
					{
						if(layer.Name==pName)
						{
							layer.Name=pAliasName;

							// Index LayerCount places the layer after all layers already in the
							// map.
							Global.MapControl.AddLayer(layer,Global.MapControl.Map.LayerCount);
						}
					}
					layer = enumLayer.Next();
				}
			}
			Global.MapControl.Extent = pEnvelope1;
			Global.MapControl.Refresh(ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewGraphics,null,null);
			// DoEvents lets pending window messages, such as the repaint, run before the method
			// returns.
			System.Windows.Forms.Application.DoEvents();
		}
		
		/// <summary>
		/// pIsLAN picks the connection property: "machine" for a host name, otherwise "url". The
		/// loop returns the first service whose name matches regardless of case and whose Type is
		/// "MapServer", or null when none does.
		/// </summary>
		public static IAGSServerObjectName GetMapServer(string pHostOrUrl,string pServiceName,bool pIsLAN)
		{
			IPropertySet pPropSet=new PropertySet();
			if (pIsLAN)
				pPropSet.SetProperty("machine",pHostOrUrl);
			else
				pPropSet.SetProperty("url",pHostOrUrl);
			IAGSServerConnectionFactory pAGSServerConnectionFactory =new AGSServerConnectionFactory();
			IAGSServerConnection pAGSS=pAGSServerConnectionFactory.Open(pPropSet,0);
			//Get the objects (services) published on the server.

			////This will return all AO services: map, globe, and geocode.
			IAGSEnumServerObjectName pAGSESON=pAGSS.ServerObjectNames;
			pAGSESON.Reset();
			IAGSServerObjectName pAGSSON=pAGSESON.Next();
			while(pAGSSON!=null)
			{
				// Example: pServiceName "Roads" matches a service named "roads" of type MapServer,
				// but not a GeocodeServer with that name.
				if (pAGSSON.Name.ToLower()==pServiceName.ToLower() && pAGSSON.Type=="MapServer")
				{
					break;
				}
				
				pAGSSON=pAGSESON.Next();
			}
			return pAGSSON;
		}

		/// <summary>
		/// Adds the map service pName of the ArcGIS Server at pURL as a layer named pAliasName, after all
		/// existing layers; the view keeps its extent.
		/// </summary>
		public static void OpenAGS(string pURL, string pName, string pAliasName)
		{
			IAGSServerObjectName pAGSSON = GetMapServer(pURL, pName, false);
			if (pAGSSON == null)
				throw new Exception("地图服务" + pName + "不存在！");
			IMapServerLayer pMapServerLayer = new MapServerLayerClass();
			pMapServerLayer.ServerConnect(pAGSSON, pAliasName);
			IEnvelope pEnvelope1 = Global.MapControl.Extent;
			Global.MapControl.AddLayer(pMapServerLayer, Global.MapControl.Map.LayerCount);
			Global.MapControl.Extent = pEnvelope1;
			Global.MapControl.Refresh(ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewGraphics, null, null);
		}

		/// <summary>True when the server at pURL opens and publishes the map service pName.</summary>
		public static bool TestAGS(string pURL, string pName, string pAliasName)
		{
			try
			{
				// A failed connection and an absent service both give false.
				return GetMapServer(pURL, pName, false) != null;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Returns true once the WMS connection opens and the layer factory is built. The result
		/// depends only on those calls not throwing, not on CanCreate or on pName.
		/// </summary>
		public static bool TestWms(string pURL, string pName, string pAliasName)
		{
			try
			{
				IPropertySet pPropSet = new PropertySet();
				pPropSet.SetProperty("url", pURL);
				IWMSConnectionFactory wmsConnFact = new WMSConnectionFactory();
				IWMSConnection wmsConn = wmsConnFact.Open(pPropSet,0, null);
				IWMSConnectionName pName1 = wmsConn.FullName as
					IWMSConnectionName;
				ILayerFactory layerFactory = new EngineWMSMapLayerFactory();
				if (layerFactory.get_CanCreate(pName1))
				{
			
				}
				return true;
			}
			catch
			{
				return false;
			}
		}
	}
}

/*
 * Keeps a flat registry of artifact nodes keyed by guid, where parent links and ordered lists of
 * child guids form a tree under a node stored as "root". GetInstance lazily creates one shared
 * instance, and CreateInstance replaces it. addChildNode attaches each new node to a parent that
 * must already be registered and loads the node's picture from embedded images. GetNodeByGuid and
 * DeleteChildNode read entries from the same map and remove them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic.Compatibility.VB6;
using Oracle.SmartView.SDMExtension.Utils;
using stdole;

namespace Oracle.SmartView.SDMExtension.Common
{
	/// <summary>
	/// ChildNodes holds child guids rather than node references, so each child is looked up again
	/// in the manager's map.
	/// </summary>
	public class ArtifactNode
	{
		public String Guid;
		public String Label;
		public String ToolTip;
		public String Type;
		public String Icon;
		public bool IsLeaf = true;
		public Object Data;
		public ArtifactNode Parent;
		public IPictureDisp Image;
		public List<String> ChildNodes = new List<String>();
	}
	public class ArtifactTreeManager
	{
		protected Dictionary<String, ArtifactNode> m_NodeMap = new Dictionary<String, ArtifactNode>();
		private static ArtifactTreeManager m_Instance = null;
		#region Constructor
		/// <summary>
		/// The root is created with no guid or parent and serves as the parent for nodes added with
		/// a null or empty parent guid.
		/// </summary>
		private ArtifactTreeManager() 
		{
			ArtifactNode root = new ArtifactNode();
			m_NodeMap.Add("root", root);
		}
		#endregion Constructor

        /// <summary>
        /// Forms IPictureDisp for Image from resources (for Excel Automation)
        /// </summary>
        /// <param name="icon"></param>
        public IPictureDisp GetImage(String icon)
        {
            Bitmap bmp = null;
            // The icon name is appended to this prefix, so "x.bmp" becomes
            // "Oracle.SmartView.SDMExtension.Images.x.bmp".
            String filename = "Oracle.SmartView.SDMExtension.Images.";
            filename += icon;
            return this.GetImageNative(ref bmp, filename);
        }
        
        /// <summary>
        /// Returns an STDOLE picture based on an image file next to the assembly.
        /// </summary>
        public IPictureDisp GetImage(String sImageFile, Color rgbMask)
        {
            String path = Assembly.GetExecutingAssembly().Location;
            // Everything up to and including the last backslash of the assembly path is kept, so
            // for "...\bin\ext.dll" and "a.bmp" the result is "...\bin\a.bmp".
            String filename = path.Substring(0, path.LastIndexOf('\\') + 1) + sImageFile;
            return GetPictureDispFromFile(filename, rgbMask);
        }
		/// <summary>
		/// Forms IPictureDisp for Image from a .BMP file
		/// </summary>
		/// <param name="filename"></param>
		public IPictureDisp GetPictureDispFromFile(String filename, Color rgbMask)
		{
			// Loading sits outside the try, so a missing or unreadable file throws to the caller.
			// Only a conversion failure is shown in a message box and turned into a null result.
			Bitmap bmp = new Bitmap(filename);
			bmp.MakeTransparent(rgbMask);
			try
			{
				return (IPictureDisp)Support.ImageToIPictureDisp(bmp);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ResourceBundle.GetInstance().GetString("EXCEPTION_GET_CONNECTION_HOOK") + ex.Message);
			}
			return null;
		}
		/// <summary>
		/// Forms Bitmap for Image from resources in the Build.
		/// </summary>
		/// <param name="filename"></param>
		public IPictureDisp GetImageNative(ref Bitmap bmp, String filename)
		{
			Native.GetBitmapFromFile(ref bmp, filename);
			return Native.ImageToPictureDisp(bmp);
		}
		public static ArtifactTreeManager CreateInstance()
		{
			// Replaces any existing instance, so every node registered on the old one is dropped.
			m_Instance = new ArtifactTreeManager();
			return m_Instance;
		}
		public static ArtifactTreeManager GetInstance()
		{
			if(m_Instance == null)
			{
				m_Instance = new ArtifactTreeManager();
			}
			return m_Instance;
		}
		public void DeleteChildNode(String guid, String parentGUID)
		{
			ArtifactNode childNode = null;
			// The guid must belong to a registered node that has a parent, since both the node and
			// its parent are dereferenced.
			m_NodeMap.TryGetValue(guid, out childNode);
			ArtifactNode parentNode = childNode.Parent;
			if(parentNode.ChildNodes.Contains(guid))
			{
				parentNode.ChildNodes.Remove(guid);
			}
			m_NodeMap.Remove(guid);
		}
		public ArtifactNode addChildNode(String guid, String label, String toolTip, String icon, String type, 
			bool isLeaf, String parentGuid)
		{
			// guid must be non-null because Equals is called on it; an empty guid is stored as
			// "root".
			if(guid.Equals(""))
			{
				guid = "root";
			}
			if(parentGuid == null || parentGuid == "")
			{
				parentGuid = "root";
			}
			ArtifactNode node = new ArtifactNode();
			node.Guid = guid;
			node.Label = label;
			node.Icon = icon;
			node.IsLeaf = isLeaf;
			node.Image = GetImage(icon);
			node.Type = type;
			node.ToolTip = toolTip;
			if(parentGuid != null)
			{
				ArtifactNode parentNode = null;
				// The parent must already be in the map because its child list is used directly; a
				// guid already listed is not added twice.
				m_NodeMap.TryGetValue(parentGuid, out parentNode);
				node.Parent = parentNode;
				if  (!parentNode.ChildNodes.Contains(guid)) 
				{  
					parentNode.ChildNodes.Add(guid);
				}
			}
			// For a duplicate guid the first node stays in the map and the new node is only
			// returned; adding "A" twice under root leaves one "A" in root's children.
			if(!m_NodeMap.ContainsKey(guid))
			{
				m_NodeMap.Add(guid, node);
			}
			return node;
		}
		public ArtifactNode GetNodeByGuid(String guid)
		{
			ArtifactNode node = null;
			// An empty guid reads the root node, and an unknown guid returns null.
			if(guid == "")
			{
				guid = "root";
			}
			m_NodeMap.TryGetValue(guid, out node);
			return node;
		}

	}
}

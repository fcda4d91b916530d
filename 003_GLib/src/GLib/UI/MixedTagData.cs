using UnityEngine;

namespace GLib.UI
{
	/// <summary>
	/// One &lt;img=type,id/&gt; tag of a HyperText, as UBB writes it (for example "1,12": an icon
	/// with id 12). In the text it is replaced by a single quad of the icon's size, whose position
	/// the mesh pass records.
	/// </summary>
	public class MixedTagData
	{
		public int Id;
		public TagType Type;
		public float Width;
		public float Height;
		public int StartIndex;
		public Vector3 StartPosition;
		public bool Valid;
		public string PopulateText;

		public MixedTagData(string tag, float size)
		{
			string[] parts = tag.Split(',');
			Type = (TagType)int.Parse(parts[0]);
			Id = int.Parse(parts[parts.Length - 1]);
			Width = size;
			Height = size;
			PopulateText = string.Format("<quad size={0} width=1 />", size);
		}

		public void SetStartIndex(int index)
		{
			StartIndex = index;
		}

		public void SetStartPosition(Vector3 position)
		{
			StartPosition = position;
		}

		public void SetValid(bool valid)
		{
			Valid = valid;
		}

		/// <summary>
		/// Icons take the placeholder quad's place.
		/// </summary>
		public bool UseQuad()
		{
			return Type == TagType.icon;
		}
	}
}

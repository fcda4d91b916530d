/*
 * Plays a sprite-sheet animation by rewriting the material's main texture scale and offset once
 * more than 50 ticks have passed, stepping through m_maxIdx cells of an m_col by m_row grid from
 * the top row.
 */
using UnityEngine;

namespace GLib.UI
{
public class LoadingUVAnimation : MonoBehaviour {
	private const string MainTextureSTPropertyName = "_MainTex_ST";

	public Material m_cur;

	private int m_index = 0;
	public int m_maxIdx = 24;
	public int m_col;
	public int m_row;
	public Vector2 m_curUV;
	public Vector2 m_uv2;

	float m_LastTick=0;

	// Use this for initialization
	public void Awake () {
		m_cur.SetVector(MainTextureSTPropertyName, m_curUV);
		m_LastTick = Api.GetTickCount();
	}
	
	// Update is called once per frame
	public void Update () {
		int nowTick = Api.GetTickCount();
		if (nowTick - m_LastTick > 50)
		{
			if (m_index >= m_maxIdx)
			{
				m_index = 0;
			}
			// Cell 5 with m_col 4 and m_row 6 is column 1, row 6-1-1=4 from the bottom, giving
			// offset (m_uv2.x, 4*m_uv2.y).
			m_curUV = new Vector2(m_uv2.x *( m_index % m_col),
			        m_uv2.y * (m_row - m_index/m_col - 1));

			m_cur.SetVector(MainTextureSTPropertyName, new Vector4(m_uv2.x, m_uv2.y, m_curUV.x, m_curUV.y));
			m_LastTick = Api.GetTickCount();

			m_index ++;
		}
	}
}
}

/*
 * Recolours a UI graphic's mesh with a two-colour gradient along y or x. ModifyMesh first scans
 * the vertex stream for the lowest and highest coordinate on the chosen axis. It then rewrites
 * each vertex colour by lerping from EndColor at the low edge to StartColor at the high edge,
 * shifted down by Offset.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gradient effect for text.
/// Component should be placed along side the Text component.
/// </summary>
[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
		public enum Type
		{
				Vertical,
				Horizontal
		}

		[SerializeField]
		public Type GradientType;

		[SerializeField]
		Color32
				StartColor = Color.white,
				EndColor = Color.black;

		[SerializeField]
		[Range(-1.5f, 1.5f)]
		public float Offset = 0;

		public override void ModifyMesh(VertexHelper helper)
		{
				if (!IsActive() || helper.currentVertCount == 0)
				{
						return;
				}
				else
				{
						List<UIVertex> vertices = new List<UIVertex>();
						helper.GetUIVertexStream(vertices);

						int count = vertices.Count;
						switch (GradientType)
						{
								case Type.Vertical:
										float bottomY = vertices[0].position.y;
										float topY = vertices[0].position.y;

										float v;
										// Both extremes start at vertex 0 and the rest are walked
										// backwards. A value above the current top cannot also be
										// below the current bottom, so the else-if misses no
										// vertex.
										for (int i = count - 1; i >= 1; --i)
										{
												v = vertices[i].position.y;
												if (v > topY)
												{
														topY = v;
												}
												else if (v < bottomY)
												{
														bottomY = v;
												}
										}

										// Stores the reciprocal so each vertex needs one multiply.
										// With bottom 0 and top 50, a vertex at y 25 maps to 0.5
										// before Offset is subtracted.
										float uiElementHeight = 1 / (topY - bottomY);

										UIVertex uiVertex = new UIVertex();
										// The stream copy serves only for bounds. Colours are
										// written back by index over the helper's own vertices.
										for (int i = 0; i < helper.currentVertCount; ++i)
										{
												helper.PopulateUIVertex(ref uiVertex, i);
												uiVertex.color =

Color32.Lerp(EndColor, StartColor, ((uiVertex.position.y - bottomY) * uiElementHeight) - Offset);
												helper.SetUIVertex(uiVertex, i);
										}
										break;
								case Type.Horizontal:
										float leftX = vertices[0].position.x;
										float rightX = vertices[0].position.x;

										float v1;
										for (int i = count - 1; i >= 1; --i)
										{
												v1 = vertices[i].position.x;
												if (v1 > rightX)
												{
														rightX = v1;
												}
												else if (v1 < leftX)
												{
														leftX = v1;
												}
										}
										float uiElementWidth = 1 / (rightX - leftX);
										UIVertex uiVertex1 = new UIVertex();
										for (int i = 0; i < helper.currentVertCount; ++i)
										{
												helper.PopulateUIVertex(ref uiVertex1, i);
												uiVertex1.color =

Color32.Lerp(EndColor, StartColor, ((uiVertex1.position.x - leftX) * uiElementWidth) - Offset);
												helper.SetUIVertex(uiVertex1, i);
										}
										break;
								default:
										break;
						}
				}
		}
}

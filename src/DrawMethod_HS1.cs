/*
 * Builds one beam solid for the "HS1" code type from a parameter set. The numeric dictionary
 * supplies sizes and angles, which are used to place two 18-point closed cross-section outlines,
 * one at +x1 and one at −x2 along a sloped, skewed axis. A loft between the two outlines forms the
 * solid. The outlines are then deleted, and the solid is rotated, moved to (x, y, z), tagged with
 * every input pair as XData and coloured from the string dictionary.
 */
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using Color = System.Drawing.Color;
using System.Web.UI.WebControls;

namespace DrawMethod_HS1
{
    /// <summary>
    /// Plugin that registers a single code type, "HS1", with one drawing routine.
    /// </summary>
    public class DrawMethod_HS1 : IDrawMethod
    {
        /// <summary>
        /// The returned lambda receives string parameters s, numeric parameters d and a tempIds
        /// list that this body never reads. Each call creates one solid and leaves it in the
        /// drawing.
        /// </summary>
        public (string[] CodeTypes, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> DrawMethod) DrawMethod()
        {
            //入口函数
            return (new [] { "HS1" },
                           (s, d, tempIds) => {
                               #region 1.获取参数
                               // Every key read from d must be present, or the indexer throws
                               // KeyNotFoundException before any geometry is made.
                               double H = d["H"];          //大箱梁梁高
                               double h = d["h"];          //小箱梁梁高
                               double H1 = d["H1"];        //大箱梁下倒角
                               double H2 = d["H2"];        //小箱梁下倒角

                               double L1 = d["L1"];        //大箱梁上倒角水平长度
                               double L2 = d["L2"];        //小箱梁上倒角水平长度

                               double W = d["W"];          //大箱梁梁宽
                               double W1 = d["W1"];        //大箱梁顶板宽左边
                               double W2 = d["W2"];        //大箱梁顶板宽右边
                               double W3 = d["W3"];        //小箱梁顶板宽左边

                               // Angles arrive in degrees and are converted to radians for
                               // Math.Cos and Math.Tan.
                               double ha = d["ha"]* Math.PI / 180;//绕y轴旋转
                               double va = d["va"] * Math.PI / 180;//绕x轴旋转
                               double a = d["a"] * Math.PI / 180;//绕z轴旋转 
                               // Fixed chamfer leg used at the four inner corners of both
                               // outlines, independent of the input sizes.
                               double C = 0.15;  //倒角直角边长 

                               // Widths are stretched by 1/cos(ha), so a skewed cut is wider. For
                               // example, W = 2 with ha = 60° gives W11 = 4. An ha close to ±90°
                               // makes these values very large.
                               double W11 = W / Math.Cos(ha); //大箱梁顶板底标高上
                               double W22 = W1 / Math.Cos(ha);//大箱梁顶板底标高左
                               double W33 = W2 / Math.Cos(ha);//大箱梁顶板底标高右
                               double W44 = W3 / Math.Cos(ha);//小箱梁顶板底标高左

                               // Each half-length is projected onto x. The two sections then sit
                               // on a line that passes through height h at x = 0 with slope
                               // tan(va). For example, L1 = 2, ha = 0 and va = 45° give x1 = 2 and
                               // z1 = h + 2.
                               double x1 = L1 * Math.Cos(ha);
                               double x2 = L2 * Math.Cos(ha);
                               double z1 = h + x1 * Math.Tan(va);
                               double z2 = h - x2 * Math.Tan(va);
                               // Lateral shift of each section centre, so both centres lie on the
                               // line y = x·tan(ha).
                               double y1 = x1 * Math.Tan(ha);
                               double y2 = x2 * Math.Tan(ha);

                               double x = d["x"];          //轨道梁中心X
                               double y = d["y"];          //轨道梁中心Y
                               double z = d["z"];          //轨道梁中心Z
                               double beiPianJiao = d["北偏角"];
                               #endregion 1.获取参数


                               #region 2.绘制大箱梁和小箱梁路径线
                               // The outline runs round the outer edge first, including a lower
                               // step of width W44 that drops H2 below z1. It then runs back
                               // through the inner opening, whose bottom corners are cut by C.
                               Point[] points_1 = new Point[] //大箱梁路径点
                               {
                                         new Point(x1 ,y1-0.5*W11-W33,z1+H+H1),
                                         new Point(x1 ,y1-0.5*W11-W33,z1),
                                         new Point(x1 ,y1-0.5*W44 ,z1 ),
                                         new Point(x1 ,y1-0.5*W44 ,z1-H2 ),
                                         new Point(x1 ,y1+0.5*W44 ,z1-H2),
                                         new Point(x1 ,y1+0.5*W44 ,z1 ),
                                         new Point(x1 ,y1+0.5*W11+W33 ,z1 ),
                                         new Point(x1 ,y1+0.5*W11+W33 ,z1+H+H1),
                                         new Point(x1 ,y1+0.5*W11+W22 ,z1+H+H1),
                                         new Point(x1 ,y1+0.5*W11+W22 ,z1+H),
                                         new Point(x1 ,y1+0.5*W11 ,z1+H),
                                         new Point(x1 ,y1+0.5*W11 ,z1+C),
                                         new Point(x1 ,y1+0.5*W11-C ,z1),
                                         new Point(x1 ,y1-0.5*W11+C ,z1),
                                         new Point(x1 ,y1-0.5*W11 ,z1+C),
                                         new Point(x1 ,y1-0.5*W11 ,z1+H),
                                         new Point(x1 ,y1-0.5*W11-W22 ,z1+H),
                                         new Point(x1 ,y1-0.5*W11-W22 ,z1+H+H1)
                               };
                               // Same outline and widths as points_1, placed at (−x2, −y2, z2) so
                               // the loft runs between the two section centres.
                               Point[] points_2 = new Point[]  //小箱梁路径点
                               {
                                          new Point(-x2 ,-y2-0.5*W11-W33 ,z2+H+H1),
                                         new Point(-x2 ,-y2-0.5*W11-W33 ,z2),
                                         new Point(-x2 ,-y2-0.5*W44 ,z2 ),
                                         new Point(-x2 ,-y2-0.5*W44 ,z2-H2 ),
                                         new Point(-x2 ,-y2+0.5*W44 ,z2-H2),
                                         new Point(-x2 ,-y2+0.5*W44 ,z2 ),
                                         new Point(-x2 ,-y2+0.5*W11+W33 ,z2 ),
                                         new Point(-x2 ,-y2+0.5*W11+W33 ,z2+H+H1),
                                         new Point(-x2 ,-y2+0.5*W11+W22 ,z2+H+H1),
                                         new Point(-x2 ,-y2+0.5*W11+W22 ,z2+H),
                                         new Point(-x2 ,-y2+0.5*W11 ,z2+H),
                                         new Point(-x2 ,-y2+0.5*W11 ,z2+C),
                                         new Point(-x2 ,-y2+0.5*W11-C ,z2),
                                         new Point(-x2 ,-y2-0.5*W11+C ,z2),
                                         new Point(-x2 ,-y2-0.5*W11 ,z2+C),
                                         new Point(-x2 ,-y2-0.5*W11 ,z2+H),
                                         new Point(-x2 ,-y2-0.5*W11-W22 ,z2+H),
                                         new Point(-x2 ,-y2-0.5*W11-W22 ,z2+H+H1)
                               };

                               // The first element is passed by reference together with the count,
                               // so the whole array is consumed in order. The true argument closes
                               // each outline.
                               ulong pline_1 = CCreateObject.CreatePline(ref points_1[0], points_1.Length, true);
                               ulong pline_2 = CCreateObject.CreatePline(ref points_2[0], points_2.Length, true);

                               ulong[] idArray = { pline_1, pline_2 };

                               // The loft goes from the section at +x1 to the one at −x2, in the
                               // order the ids appear in idArray.
                               ulong loft = CCreateObject.LoftSolid(ref idArray[0], idArray.Length);

                               #endregion 2.绘制大箱梁和小箱梁路径线


                               #region 3.控制块扫描方式构造一个实体模型
                               // The outlines are only construction geometry, so once the loft
                               // exists only the solid remains.
                               CCreateObject.ObjectDelete(pline_1);   //删除绘制的线框线
                               CCreateObject.ObjectDelete(pline_2);   //删除绘制的线框线

                               //绕z轴偏装和装配   
                               CCreateObject.ObjectTransform_Z(loft, beiPianJiao);
                               // The solid was built around the origin and rotated there by
                               // beiPianJiao, which is passed as read from d. Only after that
                               // rotation is it moved to (x, y, z).
                               CCreateObject.ObjectMove(loft, new Point(0, 0, 0), new Point(x, y, z));  //(将实体模型移动到样线桩号位置) 


                               // String parameters are attached first, then every numeric
                               // parameter as text, so the solid carries its full input set.
                               foreach (var i in s)
                               {
                                   Tools.AddXData(loft, i.Key, i.Value);
                               }

                               foreach (var i in d)
                               {
                                   Tools.AddXData(loft, i.Key, i.Value.ToString());
                               }
                               // s must contain "color" in a form WebColorConverter accepts, such
                               // as a named colour or #RRGGBB. This step runs after the XData is
                               // written, so a failed parse leaves a solid that has XData but no
                               // colour set.
                               var c = (Color)new WebColorConverter().ConvertFromString(s["color"]);
                               Tools.SetObjectColor(loft, c.R, c.G, c.B);

                               #endregion 3.控制块扫描方式构造一个实体模型
                           });
        }
    }
}

/*
 * Holds a document position and a scale factor as one value; both are set once by the constructor
 * and afterwards only read through the two properties.
 */
using System.Drawing;

namespace Evdania.Viewer.Core
{
     struct DocumentPositionSize
     {
          PointF docPosition;
          public PointF DocPosition
          {
               get
               {
                    return this.docPosition;
               }
          }
          float scale;
          public float DocScale
          {
               get
               {
                    return scale;
               }
          }

          public DocumentPositionSize(PointF docPosition, float scale)
          {
               this.docPosition = docPosition;
               this.scale = scale;
          }
     }
}

/*
 * Typed collection of ValueSliderShape items, adding no members to TypedCollection.
 */
using melveLia.Util.Container;

namespace melveLia.UI.Controls {
  public class ValueSliderShapeCollection : TypedCollection<ValueSliderShape> {
  }
}

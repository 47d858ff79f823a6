/*
 * Declares RasCreateRaster with no members, so an instance carries no state.
 */
namespace RalteTec.RasEdit {
  public class RasCreateRaster {
  }
}

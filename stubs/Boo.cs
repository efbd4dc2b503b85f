// Stand-in for Boo's runtime library, which no registry serves: eyesPlayer.cs imports the namespace
// and calls nothing from it.
namespace Boo.Lang.Runtime
{
}

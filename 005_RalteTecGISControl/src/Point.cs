namespace RalteTec.GISControl
{
}

namespace WeightControl.Tests
{
}

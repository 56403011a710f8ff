namespace UV518.Properties
{
}

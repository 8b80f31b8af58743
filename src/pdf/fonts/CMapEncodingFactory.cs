namespace com.fenbebex.pdf.fonts
{
}

namespace Lit
{
    // 목록 한 줄: Text1 = 본문, Text2 = 오른쪽 작은 글자 (행 템플릿이 "Text1", "Text2" 로 바인딩)
    public class ListItem
    {
        public ListItem(string text1, string text2)
        {
            Text1 = text1;
            Text2 = text2;
        }
        public string Text1 { get; set; }
        public string Text2 { get; set; }
    }
}

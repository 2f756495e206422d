int area(int w, int h)
{
    grid<int> cells(w, h);
    cells[w - 1, h - 1] = w * h;
    return cells[w - 1, h - 1];
}

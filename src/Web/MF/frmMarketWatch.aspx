<%@ Page Language="C#" %>
<!DOCTYPE html>
<html><head><title>Market Watch</title></head><body><h3>Market Watch</h3></body></html>
